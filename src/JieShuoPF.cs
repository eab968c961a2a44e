using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One skin tile whose name is its skin number. Each frame it tints its own Image and the parent's
/// by owned and selected state. A click either selects an owned skin in "XuZhePiFu" or opens the
/// purchase panel and passes the price and key to the Goumai on "yes".
/// </summary>
public class JieShuoPF : MonoBehaviour,IPointerClickHandler {

	public Color a;
	private GouMaiUI GM;
	private Goumai g;


	void Awake(){
		GM = GameObject.Find ("GouMai_SY").GetComponent<GouMaiUI>();
		g = GameObject.Find ("yes").GetComponent<Goumai>();
	}

	void Update () {
		if (PlayerPrefs.GetInt (transform.name) == 0) {
			transform.parent.GetComponent<Image>().color=a;
		}
		// Whenever "GouMai1" reads 0 it is set to 1 here, so skin 1 counts as owned while any tile
		// is running.
		if (PlayerPrefs.GetInt ("GouMai1") == 0) {
			PlayerPrefs.SetInt("GouMai1",1);
		}
		if (PlayerPrefs.GetInt("GouMai"+transform.name)!=0) {
			if(PlayerPrefs.GetInt("XuZhePiFu")!=System.Convert.ToInt32(transform.name)){
				GetComponent<Image>().color=new Color(a.r,a.g,a.b,0);
				transform.parent.GetComponent<Image>().color=new Color(a.r,a.g,a.b,a.a);}
			else{
				GetComponent<Image>().color=new Color(a.r,a.g,a.b,255);

				transform.parent.GetComponent<Image>().color=new Color(a.r,a.g,a.b,255);
			}
		}else{
			GetComponent<Image>().color=new Color(a.r,a.g,a.b,0);
			transform.parent.GetComponent<Image>().color=new Color(a.r,a.g,a.b,a.a);}
	}
	public void OnPointerClick (PointerEventData eventData){
		if (PlayerPrefs.GetInt ("GouMai"+transform.name) != 0) {
			PlayerPrefs.SetInt("XuZhePiFu",System.Convert.ToInt32(transform.name));

		}else{
			GM.GouMai=true;
			// The price is parsed from the child Text, so that text must hold only an integer.
			g.GMJiaGe = System.Convert.ToInt32(transform.Find("Text").GetComponent<Text>().text);
			g.GMname="GouMai"+transform.name;
		}
	}
}
