using UnityEngine;

public class LuoBan : MonoBehaviour {
	public AudioClip XSys;
	public float times;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D hit){
		if(hit.transform.tag=="Player"){
			AudioSource.PlayClipAtPoint(XSys,transform.position);
			// Each contact schedules another Destroy after times seconds; the first to run removes
			// the platform.
			Destroy(this.gameObject,times);
		}
	}
}
