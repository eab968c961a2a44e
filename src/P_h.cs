using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class P_h : MonoBehaviour , IPointerClickHandler {

	private Text page;

	void Awake(){
		page = GameObject.Find ("Page").GetComponent<Text> ();
	}
	void Update () {
		// Hidden on page 2, the last level page.
		if (page.text == "2") {
			GetComponent<Text>().enabled=false;
		}else {
			GetComponent<Text>().enabled=true;
		}
	}

	public void OnPointerClick (PointerEventData eventData){
		int i = System.Convert.ToInt32 (page.text);
		i++;
		// A hidden text takes no clicks, so the page stops at 2.
		page.text = i+"";
	}
}
