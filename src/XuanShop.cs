/*
 * Keeps this panel at the anchored origin while the Shop on "灯箱商店" has shop set, and otherwise at
 * the position saved in Start.
 */
using UnityEngine;

public class XuanShop : MonoBehaviour {

	private Shop shop;
	private Vector3 yuanDian;

	void Start () {
		shop = GameObject.Find ("灯箱商店").GetComponent<Shop>();
		yuanDian = GetComponent<RectTransform>().anchoredPosition3D;
	}
	
	void Update () {
		if(shop.shop){
			GetComponent<RectTransform>().anchoredPosition3D=new Vector3(0,0, 0);
		}else{
			GetComponent<RectTransform>().anchoredPosition3D=yuanDian;
		}
	}
}
