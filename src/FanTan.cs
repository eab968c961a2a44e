using UnityEngine;

public class FanTan : MonoBehaviour {
	public AudioClip YS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D hit){
		if(hit.transform.tag=="Player"){
			// Boosts only when upward velocity is below 100, which limits stacked launches.
			if(hit.transform.GetComponent<Rigidbody2D>().velocity.y<100){
				hit.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.up*2500);
			}
			// The sound plays on every player contact, even without a boost.
			AudioSource.PlayClipAtPoint(YS,transform.position);
		}
	}
}
