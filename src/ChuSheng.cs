/*
 * On Awake, applies the skin stored in PlayerPrefs "XuZhePiFu" to this renderer and tunes the
 * parent's Box or Rigidbody2D for some skins.
 */
using UnityEngine;

public class ChuSheng : MonoBehaviour {

	public Material[] PF;
	private bool No1;
	private Box zj;
	private Camera xj;

	//******玩家皮肤参数
	public bool ShuangBei;
	public bool HuangKuaiXZ;
	public bool ZhuangGan;



	void Awake () {
		xj = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		zj = transform.parent.GetComponent<Box> ();
		if (!No1) {
			No1 = true;
			// Stored values start at 1, so one is subtracted to get the index: 3 selects PF[2] and
			// sets gravityScale to 3.
			int PiFu=PlayerPrefs.GetInt("XuZhePiFu")-1;
			if(PiFu<0){
				PiFu=0;
			}
			GetComponent<MeshRenderer>().material=PF[PiFu];
			if(PiFu==1){
				zj.speed=15;
				zj.MaxSpeed=10;
			}
			if(PiFu==2){
				transform.parent.GetComponent<Rigidbody2D>().gravityScale=3;
			}
			if(PiFu==3){
				HuangKuaiXZ=true;
			}
			if(PiFu==4){
				ZhuangGan=true;
			}
			if(PiFu==5){
			}
			if(PiFu==6){
				ShuangBei=true;
			}
		}
	}
	void Start () {
	}
	
	void Update () {
	}
}
