/*
 * Every frame reads the "GB" PlayerPrefs integer into GBS and shows it in this Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GBiShu : MonoBehaviour {

	public int GBS;

	void Start () {
	}
	
	void Update () {
		GBS= PlayerPrefs.GetInt("GB");
		GetComponent<Text>().text=GBS.ToString();
	}
}
