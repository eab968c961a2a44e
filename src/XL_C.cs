using UnityEngine;

public class XL_C : MonoBehaviour {
	public bool XiaLuo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Falling is one-way; nothing here sets isKinematic back.
		if(XiaLuo){
			GetComponent<Rigidbody2D>().isKinematic=false;
		}
	}
}
