/*
 * FixedUpdate lerps each axis toward Play at Pinghua*deltaTime and then clamps the position into
 * the minXY–maxXY box. Once Box sets swPD, Update counts time and reloads the current scene after
 * SW_time seconds.
 */
using UnityEngine;

public class Cam : MonoBehaviour {

	public Transform Play;
	public Vector2 minXY;
	public Vector2 maxXY;
	public float Pinghua;

	public bool swPD;
	private float SW_js;
	public float SW_time;



	void Awak(){
	}
	void Start () {
	}
	
	void Update () {
		if (swPD) {
			SW_js+=Time.deltaTime;
			if(SW_js>SW_time){
			   Application.LoadLevel(Application.loadedLevelName); 
			}
		}
	}
	void FixedUpdate(){
		if(Play!=null) GS();
	}
	bool  GenShuiX(){
		// A 0.01 dead zone per axis stops the lerp once the camera is nearly aligned.
		return Mathf.Abs (Play.position.x - transform.position.x) > 0.01f;
	}
	bool GenShuiY(){
		return Mathf.Abs (Play.position.y - transform.position.y) > 0.01f;
	}
	void GS(){
		float _x=transform.position.x;
		float _y=transform.position.y;
		
		if(GenShuiX()){
			_x=Mathf.Lerp(transform.position.x,Play.position.x,Pinghua*Time.deltaTime);
		}
		if(GenShuiY()){
			_y=Mathf.Lerp(transform.position.y,Play.position.y,Pinghua*Time.deltaTime);
		}
		_x=Mathf.Clamp (_x, minXY.x, maxXY.x);
		_y=Mathf.Clamp(_y,minXY.y,maxXY.y);
		transform.position=new Vector3 (_x, _y, transform.position.z);
	}
	
}
