/*
 * Keeps this panel at the anchored origin while the GameStrat on "开始" has XiuGuan set, and
 * otherwise at the position saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class XuanGuan : MonoBehaviour {

	private GameStrat XG;
	private Vector3 YuanDian;

	void Start () {
		XG = GameObject.Find ("开始").GetComponent<GameStrat>();
		YuanDian = GetComponent<RectTransform>().anchoredPosition3D;
	}
	
	void Update () {
		if(XG.XiuGuan){
		GetComponent<RectTransform>().anchoredPosition3D=new Vector3(0,0, 0);
		}else{
		GetComponent<RectTransform>().anchoredPosition3D=YuanDian;
		}
	}
}
