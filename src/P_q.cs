/*
 * Back arrow for "Page": hidden and blank at page 1 or below, showing "<" above that; a click
 * decrements the page but never below 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class P_q : MonoBehaviour , IPointerClickHandler {

	private Text page;

	void Awake(){
		page = GameObject.Find ("Page").GetComponent<Text> ();
		GetComponent<Text>().text=string.Empty;
	}
	void Update () {
		// Parsed every frame, so "Page" must hold an integer string; " 1" with its leading space
		// parses as 1.
		int i = System.Convert.ToInt32 (page.text);
		if (i <= 1) {
			GetComponent<Text>().enabled=false;
			GetComponent<Text>().text=string.Empty;
		}else {
			GetComponent<Text>().enabled=true;
			GetComponent<Text>().text="<";
		}
	}
	public void OnPointerClick (PointerEventData eventData){
		int i = System.Convert.ToInt32 (page.text);
		if (i > 1) {
			i--;
			page.text = i + "";
		}
	}
}
