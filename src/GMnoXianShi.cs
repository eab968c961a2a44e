/*
 * Destroys this object once the PlayerPrefs key "GouMai" plus the parent's name is nonzero,
 * checked every frame.
 */
using UnityEngine;

public class GMnoXianShi : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		if(PlayerPrefs.GetInt("GouMai"+transform.parent.name)!=0){
			Destroy(gameObject);
		}
	}
}
