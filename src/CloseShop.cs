/*
 * Closes the shop: clears Shop's shop and no1 flags so the next open replays its sound, and resets
 * "ShopPage" to 0 for the ShopPage panels.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CloseShop : MonoBehaviour, IPointerClickHandler {

	private Shop shop;
	
	void Awake(){
		shop = GameObject.Find ("灯箱商店").GetComponent<Shop> ();
	}
	public void OnPointerClick (PointerEventData eventData){
		shop.shop= false;
		shop.no1= false;
		GameObject.Find ("ShopPage").GetComponent<Text> ().text = "0";
	}
}
