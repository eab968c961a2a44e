/*
 * Shows the "GB" PlayerPrefs integer in this Text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gin : MonoBehaviour {
	void Start () {	
	}
	void Update () {
		GetComponent<Text> ().text =PlayerPrefs.GetInt ("GB") + "";
	}
}
