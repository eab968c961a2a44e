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
			// Stored skin ids start at 1, so subtracting 1 gives the index into PF; 0 or unset
			// falls back to index 0.
			int Suiji=PlayerPrefs.GetInt("XuZhePiFu")-1;
			if(Suiji<0){
				Suiji=0;
			}
			GetComponent<MeshRenderer>().material=PF[Suiji];
			// Some skins also change gameplay: speed, gravity or flags read elsewhere.
			if(Suiji==1){
				zj.speed=15;
				zj.MaxSpeed=10;
			}
			if(Suiji==2){
				transform.parent.GetComponent<Rigidbody2D>().gravityScale=3;
			}
			if(Suiji==3){
				HuangKuaiXZ=true;
			}
			if(Suiji==4){
				ZhuangGan=true;
			}
			if(Suiji==5){
			}
			if(Suiji==6){
				ShuangBei=true;
			}
		}
	}
	void Start () {
	}
	
	void Update () {
	}
}
