/*
 * On-screen jump button that repeats Box's jump logic on "灯箱": a grounded jump, then one air jump,
 * sharing Box's ISjump, Isjump2, no1 and no2 flags and its jump sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JJ : MonoBehaviour, IEventSystemHandler,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler {

	private GameObject dx;
	private Box js;
	private bool isJump;
	void Awake () {
		dx = GameObject.Find("灯箱");
		js = dx.GetComponent<Box>();
	}

	public void OnPointerDown(PointerEventData eventData){

		// isJump latches once per press and is re-armed on release or exit, so holding the button
		// doesn't repeat the jump.
		if (!isJump) {
			isJump=true;
			if(!js.ISjump){
				dx.GetComponent<Rigidbody2D>().AddForce(Vector2.up*js.JumpSpeed);
				if(dx.GetComponent<Rigidbody2D>().velocity.y<100){
					dx.GetComponent<Rigidbody2D>().velocity=new Vector2(dx.GetComponent<Rigidbody2D>().velocity.x,5);
					if (!js.no1) {
						js.no1 = true;
						js.YinXiao.clip =js.Jumpsoud;
						js.YinXiao.volume =0.5f;
						js.YinXiao.loop=false;
						js.YinXiao.Play ();
					}
				}
			}
			// ISjump changes only in Box's ground probe, so a grounded press that took the branch
			// above can't also trigger this air jump.
			if(js.ISjump&&!js.Isjump2){
				js.Isjump2=true;
				dx.GetComponent<Rigidbody2D>().AddForce(Vector2.up*js.JumpSpeed*1.2f);
				if(dx.GetComponent<Rigidbody2D>().velocity.y<100)
					dx.GetComponent<Rigidbody2D>().velocity=new Vector2(dx.GetComponent<Rigidbody2D>().velocity.x,6);
				if (!js.no2) {
					js.no2 = true;
					js.YinXiao.clip =js.Jumpsoud;
					js.YinXiao.loop=false;
					js.YinXiao.Play ();
				}
			}


		}
	}
	public void OnPointerUp(PointerEventData eventData){
		isJump = false;
	}
	public void OnPointerExit(PointerEventData eventData){
		isJump = false;
	}
}
