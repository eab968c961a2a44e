/*
 * Moves the child "板" at Speed each frame, horizontally or, when Up_Down is set, vertically; A_B
 * and B_A pick the direction, and YD_ban flips them when the board touches the A or B marker.
 */
using UnityEngine;

public class YD_PingTai : MonoBehaviour {
	public float Speed;
	public bool Up_Down;
	public bool StartB;
	public bool A_B;
	public bool B_A;

	// Use this for initialization
	void Awake () {
	
	}
	void Start () {
		if(!StartB){
			B_A=true;//向坐移动
		}else{
			A_B=true;//下移动
		}
	}
	// Update is called once per frame
	void Update () {
		PTyd();
	}
	void PTyd(){
		if(!Up_Down){
			if(A_B){
				transform.Find("板").Translate(Vector2.right*Speed*Time.deltaTime);
			}
			if(B_A){
				transform.Find("板").Translate(-Vector2.right*Speed*Time.deltaTime);
			}
		}
		if(Up_Down){
			// In vertical mode A_B moves down and B_A moves up.
			if(A_B){
				transform.Find("板").Translate(-Vector2.up*Speed*Time.deltaTime);
			}
			if(B_A){
				transform.Find("板").Translate(Vector2.up*Speed*Time.deltaTime);
			}
		}
	}
}
