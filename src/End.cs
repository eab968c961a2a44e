/*
 * When the player enters this trigger, the player is stopped and switched to the victory
 * animation; Update then plays a win sound once, saves unlock progress and, after MAXtimes
 * seconds, loads the next numbered scene.
 */
using UnityEngine;

public class End : MonoBehaviour {
	public bool TongGuang;
	public AudioClip GameShengLi;
	bool No1;
	public GameObject YS;
	float times;
	public float MAXtimes;
	int MAXlv=31;
	void Update () {
		if(TongGuang){
			if(!No1){
				No1=true;
				AudioSource.PlayClipAtPoint(GameShengLi,YS.transform.position);
				//如果存档
				int m=System.Convert.ToInt32(Application.loadedLevelName);
				// The saved level only ever rises, so replaying an earlier scene keeps progress;
				// scene names must parse as integers.
				if(PlayerPrefs.GetInt("Lv")<=m){//说明你可以解锁下一个了
					PlayerPrefs.SetInt("Lv",m+1);
				}
			}
			times+=Time.deltaTime;
			if(times>MAXtimes){
				int m=System.Convert.ToInt32(Application.loadedLevelName);
				int n=m+1;
				// Scene 30 gives n=31, which is not below MAXlv, so the End scene loads.
				if(n<MAXlv){
					Application.LoadLevel(n.ToString());
				}else{
					Application.LoadLevel("End");
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D hit){
		if(hit.transform.tag=="Player"){
			TongGuang=true;
			hit.GetComponent<Box>().TingZhiYiDong=true;
			hit.transform.Find("BOX").GetComponent<Animator>().SetBool("Run",false);
			hit.transform.Find("BOX").GetComponent<Animator>().SetBool("Jump",false);
			hit.transform.Find("BOX").GetComponent<Animator>().SetBool("Jump2",false);
			hit.transform.Find("BOX").GetComponent<Animator>().SetBool("ShengLi",true);
		}
	}
}
