/*
 * stopDH clears the Animator's SW bool, which Box sets when the player dies.
 */
using UnityEngine;

public class SWxj : MonoBehaviour {

	void Start () {	
	}
	void Update () {
	}
	public void stopDH(){
		GetComponent<Animator>().SetBool("SW",false);
	}
}
