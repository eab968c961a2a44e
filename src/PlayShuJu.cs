/*
 * Seeds save data on Awake: Lv and XuZhePiFu become 1 when they read 0, so level 1 is unlocked and
 * skin 1 is selected.
 */
using UnityEngine;

public class PlayShuJu : MonoBehaviour {

	private int Lv;
	private int XuZhePiFu;
	private int GB;

	void Awake () {
		if (PlayerPrefs.GetInt ("Lv") == 0) {
			PlayerPrefs.SetInt("Lv",1);
		}
		if (PlayerPrefs.GetInt ("XuZhePiFu") == 0) {
			PlayerPrefs.SetInt("XuZhePiFu",1);
		}
		if (PlayerPrefs.GetInt ("GB") == 0) {
			PlayerPrefs.SetInt("GB",0);
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
