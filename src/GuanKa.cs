/*
 * Level button: Start parses its Text into DangQian, and once the button is clicked and unlocked,
 * Update loads the scene named by that text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuanKa : MonoBehaviour, IPointerClickHandler {

	private bool DJ;
	public bool JieShuo;
	private int DangQian;
	
	void Start () {
		DangQian =System.Convert.ToInt32(GetComponent<Text>().text);
	}
	
	void Update () {
		if (DJ&&JieShuo) {
			Application.LoadLevel(GetComponent<Text>().text); 
		}
		// The level is unlocked when saved Lv is at least DangQian, so Lv 2 blanks the text of
		// button 3.
		if (PlayerPrefs.GetInt ("Lv") >= DangQian) {
			JieShuo=true;
		}else{
			JieShuo=false;
		}
		if (JieShuo==false) {
			GetComponent<Text>().text=string.Empty;
		}

	}

	public void OnPointerClick (PointerEventData eventData){
		DJ = true;
	}
}
