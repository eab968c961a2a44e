/*
 * Provides del, a public method that destroys this GameObject when called.
 */
using UnityEngine;

public class DH_del : MonoBehaviour {


	public void del(){
		Destroy (gameObject);
	}
}
