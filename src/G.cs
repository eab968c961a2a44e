/*
 * Touching this pickup plays the parent's CG animation and, on the first touch only, adds to the
 * shared GBiShu counter, saves it under "GB" and plays a sound.
 */
using UnityEngine;

public class G : MonoBehaviour {
	Transform Fuwuti;
	public AudioClip ChiG;
	bool GS;//是否计算过了
	GBiShu GB;

	ChuSheng neli;
	// Use this for initialization
	void Awake () {
		Fuwuti=transform.parent;
		GB=GameObject.Find("G").GetComponent<GBiShu>();
		neli=GameObject.Find("BOX").GetComponent<ChuSheng>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D hit){
		if(hit.transform.tag=="Player"){
			Fuwuti.gameObject.GetComponent<Animator>().SetBool("CG",true);
			if(!GS){
				GS=true;

				// ShuangBei doubles the gain to two.
				if(neli.ShuangBei){
					GB.GBS+=2;
				}else{
					GB.GBS+=1;	
				}
				PlayerPrefs.SetInt("GB",GB.GBS);
				AudioSource.PlayClipAtPoint(ChiG,transform.position);
			}
		}
	}
}
