using UnityEngine;

public class XL_ChuFa : MonoBehaviour {
	Transform xit;
	XL_C lt;
	// Use this for initialization
	void Awake () {
		// The name includes a trailing space and must match the sibling exactly.
		xit=transform.parent.Find("火石下落 ");
		lt=xit.GetComponent<XL_C>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D hit){
		if(hit.tag=="Player"){
			// Only starts the fall; XL_C applies it on its next Update.
			lt.XiaLuo=true;
		}
	}


}
