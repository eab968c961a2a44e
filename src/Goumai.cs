/*
 * Confirms a purchase set up by JieShuoPF. With enough "GB", it marks the key GMname as 1, deducts
 * GMJiaGe and hides the panel; otherwise it writes a message into the child Text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Goumai : MonoBehaviour , IPointerClickHandler{

	public string GMname;
	public int  GMJiaGe;
	private GouMaiUI g;

	void Awake(){
		g = GameObject.Find ("GouMai_SY").GetComponent<GouMaiUI>();
	}
	public void OnPointerClick (PointerEventData eventData){
		if (PlayerPrefs.GetInt ("GB") >= GMJiaGe) {
			PlayerPrefs.SetInt(GMname,1);
			transform.Find("Text").GetComponent<Text>().text=string.Empty;
			PlayerPrefs.SetInt("GB",PlayerPrefs.GetInt ("GB")-GMJiaGe);
			g.GouMai =false;
		}else{
			transform.Find("Text").GetComponent<Text>().text="您的金币不够了！";
		}
		
	}
}
