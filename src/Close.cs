/*
 * Closes level select: clears XiuGuan and No1 on the GameStrat of "开始" so the next open plays its
 * sound again, and resets "Page" to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Close : MonoBehaviour, IPointerClickHandler {

	private GameStrat gs;

	void Awake(){
		gs = GameObject.Find ("开始").GetComponent<GameStrat> ();
	}
	public void OnPointerClick (PointerEventData eventData){
		gs.XiuGuan = false;
		gs.No1 = false;
		GameObject.Find ("Page").GetComponent<Text> ().text = "0";
	}
}
