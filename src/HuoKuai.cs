using UnityEngine;

public class HuoKuai : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D hit){
		if(hit.transform.tag=="Player"){
			// Any trigger contact by a Player-tagged object sets ShiWang; that object must have
			// Box.
			hit.transform.GetComponent<Box>().ShiWang=true;
		}
	}
}
