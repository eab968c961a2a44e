/*
 * A click sets shop; the next Update plays DJ once at xj's position and writes " 1" to "ShopPage".
 * no1 blocks repeats until CloseShop resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop : MonoBehaviour , IPointerClickHandler {


	public bool shop;
	public AudioClip DJ;
	public bool no1;
	public GameObject xj;
	
	void Update(){
		if (shop&&!no1) {
			no1=true;
			AudioSource.PlayClipAtPoint(DJ,xj.transform.position,0.3f);
			GameObject.Find ("ShopPage").GetComponent<Text> ().text = " 1";
		}
	}
	public void OnPointerClick (PointerEventData eventData){
		shop = true;
	}
}
