using UnityEngine;

public class DangBan : MonoBehaviour {
	Transform PingTanYD;
	// Use this for initialization
	void Awake () {
		PingTanYD=transform.parent.Find("板");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the sibling named 板 every frame.
		this.transform.position=PingTanYD.position;
	}
}
