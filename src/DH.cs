/*
 * Each frame copies the parent Box's isRun, ISjump and Isjump2 flags into the Animator bools Run,
 * Jump and Jump2.
 */
using UnityEngine;
using System.Collections;

public class DH : MonoBehaviour {

	private Animator mDH;
	private Box box_js;


	void Awake () {
		box_js = transform.parent.GetComponent<Box> ();
		mDH = GetComponent<Animator> ();
	}
	void Start () {	
	}
	void Update () {
		DHset ();
	}
	void DHset(){
		if (!box_js.isRun) {
			mDH.SetBool("Run",false);
			mDH.SetBool("Jump2",false);
		}
		if (box_js.isRun) {
			mDH.SetBool("Run",true);
			mDH.SetBool("Jump2",false);
		}
		if (box_js.ISjump) {
			mDH.SetBool("Jump",true);
		}
		// A coroutine clears Jump2 0.2 s later; a new one starts every frame in which Isjump2
		// stays true.
		if (box_js.Isjump2) {
			mDH.SetBool("Jump",false);
			mDH.SetBool("Jump2",true);
			StartCoroutine(waitime(0.2f));
		}
		if(!box_js.ISjump){
			mDH.SetBool("Jump",false);
			mDH.SetBool("Jump2",false);
		}
	}
	IEnumerator waitime(float p){
		yield return new WaitForSeconds(p);
		mDH.SetBool("Jump2",false);
	}
}
