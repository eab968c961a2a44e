/*
 * A click sets XiuGuan; the next Update plays DJ once at xj's position and writes " 1" to "Page".
 * No1 blocks repeats until Close clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameStrat : MonoBehaviour , IPointerClickHandler {

	public bool XiuGuan;
	public AudioClip DJ;
	public bool No1;
	public GameObject xj;

	void Update(){
		if (XiuGuan&&!No1) {
			No1=true;
			AudioSource.PlayClipAtPoint(DJ,xj.transform.position,0.3f);
			GameObject.Find ("Page").GetComponent<Text> ().text = " 1";
		}
	}
	public void OnPointerClick (PointerEventData eventData){
		XiuGuan = true;
	}
}
