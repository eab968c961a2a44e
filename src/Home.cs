/*
 * Clicking this element loads the scene named "0".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Home : MonoBehaviour, IPointerClickHandler {

	void Start () {
	
	}
	
	void Update () {
	
	}
	public void OnPointerClick (PointerEventData eventData){
		Application.LoadLevel ("0");
	}
}
