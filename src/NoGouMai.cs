/*
 * Cancels a purchase: clears the message text under "yes" and sets GouMaiUI.GouMai false so the
 * panel moves back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NoGouMai : MonoBehaviour, IPointerClickHandler {

	private GouMaiUI g;

	void Awake(){
		g = GameObject.Find ("GouMai_SY").GetComponent<GouMaiUI>();
	}
	public void OnPointerClick (PointerEventData eventData){
		GameObject.Find ("yes").transform.Find("Text").GetComponent<Text>().text=string.Empty;
		g.GouMai =false;
	}
}
