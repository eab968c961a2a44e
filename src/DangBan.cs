using UnityEngine;

public class DangBan : MonoBehaviour {
	Transform PingTaiYD;
	// Use this for initialization
	void Awake () {
		PingTaiYD=transform.parent.Find("板");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the sibling named 板 every frame.
		this.transform.position=PingTaiYD.position;
	}
}
