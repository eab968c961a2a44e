using UnityEngine;

public class ZG : MonoBehaviour {
	
	ChuSheng nili;
	// Use this for initialization
	void Awake () {
		nili=GameObject.Find("BOX").GetComponent<ChuSheng>();
	}
	
	// Update is called once per frame
	void Update () {
		if(nili.ZhuangGan){
			// Adds 3 every frame while ZhuangGan holds, so angular drag keeps growing.
			GetComponent<Rigidbody2D>().angularDrag=3 + GetComponent<Rigidbody2D>().angularDrag;
		}
	}
}
