/*
 * Scales the object back and forth between Min and Max on its y axis or, when Heng is set, its x
 * axis, easing toward the current target each frame.
 */
using UnityEngine;

public class SS_hongKuai : MonoBehaviour {
	public bool Heng;
	public float Speed;
	public float Max;
	public float Min;
	public bool D_U;
	public bool U_D;
	public bool L_R;
	public bool R_L;
	// Use this for initialization
	void Start () {
		if(!Heng){
			D_U=true;
		}
		if(Heng){
			L_R=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!Heng){
			float step=Min;
			// Lerp only approaches its target and never reaches it, so the direction flips within
			// one unit of each bound.
			if(transform.localScale.y<=Min+1){
				U_D=false;
				D_U=true;
			}
			if(transform.localScale.y>=Max-1){
				D_U=false;
				U_D=true;
			}
			if(D_U){
				// With Speed 2 and 0.02 s frames, a scale of 1 heading to 5 becomes 1.16.
				step=Mathf.Lerp(transform.localScale.y,Max,Speed*Time.deltaTime);
			}
			if(U_D){
				step=Mathf.Lerp(transform.localScale.y,Min,Speed*Time.deltaTime);
			}
			transform.localScale=new Vector3(transform.localScale.x,step,transform.localScale.z);
		}
		if(Heng){
			if(transform.localScale.x<=Min+1){
				R_L=false;
				L_R=true;
			}
			if(transform.localScale.x>=Max-1){
				L_R=false;
				R_L=true;
			}
			float step=transform.localScale.x;
			if(L_R){
				step=Mathf.Lerp(transform.localScale.x,Max,Speed*Time.deltaTime);
			}
			if(R_L){
				step=Mathf.Lerp(transform.localScale.x,Min,Speed*Time.deltaTime);
			}
			transform.localScale=new Vector3(step,transform.localScale.y,transform.localScale.z);
		}
	}
}
