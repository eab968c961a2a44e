/*
 * Keeps this panel at the anchored origin while GouMai is true, and otherwise at the position
 * recorded in Start.
 */
using UnityEngine;

public class GouMaiUI : MonoBehaviour {

	public bool GouMai;
	private Vector3 yuandian;

	void Start () {
		yuandian = GetComponent<RectTransform> ().anchoredPosition3D;
	}
	
	void Update () {
		if(GouMai){
			GetComponent<RectTransform>().anchoredPosition3D=new Vector3(0,0, 0);
		}else{
			GetComponent<RectTransform>().anchoredPosition3D=yuandian;
		}
	}
}
