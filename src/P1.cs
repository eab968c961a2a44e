/*
 * Level-select page panel. It sets TanChu while the "Page" text equals Page; otherwise it sets
 * TuiChu and clears it 0.5 s later through a coroutine started on each such frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class P1 : MonoBehaviour {

	public int Page;
	private int nowPage;

	void Awake () {
	}
	void Update () {
		nowPage=System.Convert.ToInt32(GameObject.Find ("Page").GetComponent<Text> ().text);
		if (nowPage == Page) {
			GetComponent<Animator>().SetBool("TanChu",true);
		}
		if (nowPage != Page) {
			GetComponent<Animator>().SetBool("TuiChu",true);
			GetComponent<Animator>().SetBool("TanChu",false);
			StartCoroutine(waitime(0.5f));
		}
	}
	IEnumerator waitime(float time){
		yield return new WaitForSeconds (time);
		GetComponent<Animator>().SetBool("TuiChu",false);
	}
}
