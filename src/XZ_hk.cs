using UnityEngine;

public class XZ_hk : MonoBehaviour {
	public bool FX;
	public float Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// FX true spins clockwise, false counter-clockwise, at Speed degrees per second.
		if(FX){
			transform.Rotate(-Vector3.forward*Speed*Time.deltaTime);
		}
		if(!FX){
			transform.Rotate(Vector3.forward*Speed*Time.deltaTime);
		}
	}
}
