/*
 * Once the Box on "灯箱" sets ShiWang, JianYin latches true, and every frame after that lerps this
 * AudioSource's volume 5% of the way toward zero.
 */
using UnityEngine;

public class BGM : MonoBehaviour {

	private Box js;
	private AudioSource YinXiao;
	private bool JianYin;

	void Awake () {
		js = GameObject.Find ("灯箱").GetComponent<Box>();
		YinXiao = GetComponent<AudioSource> ();
	}

	void Update () {
		if (js.ShiWang) {
			JianYin = true;
		}
		if (JianYin && YinXiao.volume > 0) {
			YinXiao.volume = Mathf.Lerp (YinXiao.volume, 0, 0.05f);
		}
	}
}
