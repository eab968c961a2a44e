using UnityEngine;

public class YD_ban : MonoBehaviour {
	YD_PingTai YD;
	Transform FuWUti;
	GameObject jst;
	Box boxjs;
	// Use this for initialization
	void Awake () {
		YD=transform.parent.GetComponent<YD_PingTai>(); 
		FuWUti=transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D hit){
		// Matches by name only, so any collider named like A or B flips the direction.
		if(hit.transform.name==(FuWUti.Find("A")).name){
			YD.B_A=false;
			YD.A_B=true;
		}
		if(hit.transform.name==(FuWUti.Find("B")).name){
			YD.A_B=false;
			YD.B_A=true;
		}
	}
}
