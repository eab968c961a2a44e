using UnityEngine;

public class MX : MonoBehaviour {
	ChuSheng nili;
	// Use this for initialization
	void Awake () {
		nili=GameObject.Find("BOX").GetComponent<ChuSheng>();
	}
	
	// Update is called once per frame
	void Update () {
		// Once HuangKuaiXZ is set, rotation stays frozen; this never unfreezes it.
		if(nili.HuangKuaiXZ){
			GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.FreezeRotation;
		}

	}
}
