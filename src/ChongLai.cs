/*
 * Clicking this element reloads the currently loaded scene by name, which restarts the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChongLai : MonoBehaviour, IPointerClickHandler {

	
	void Start () {	
	}
	void Update () {
	}
	public void OnPointerClick (PointerEventData eventData){
		Application.LoadLevel (Application.loadedLevelName);
	}
}
