/*
 * Moves the player body. Update caps upward speed, runs the ground ray and handles a grounded jump
 * and one air jump from the Jump button. FixedUpdate pushes the body sideways from the h value of
 * YiaoGan on "YG", starting once StartMaxTime has passed. ISjump, Isjump2, no1 and no2 are shared
 * with JJ and DH. When ShiWang is set, the body spawns SWliZhi, plays SWys, sets Cam.swPD to start
 * the reload timer, triggers the camera's SW animation and destroys itself.
 */
using UnityEngine;

public class Box : MonoBehaviour {

	private Rigidbody2D li;
    public bool TingZhiYiDong;
	//**********屁股参数
	public float speed;
	public float MaxSpeed;
	public float JumpSpeed;
	public float MaxJumpSpeed;
	public bool ISjump;
	public bool Isjump2;
	public bool isRun;
	public LayerMask DiMianLayer;
	public float HD_H;
	public AudioClip Jumpsoud;
	public bool no1;
	public bool no2;
	public AudioSource YinXiao;
	public float StartMaxTime;
	public bool Is_YDPingTai;
	public Vector3 m_Scale;
	public bool ShiWang;
	public Transform SWliZhi;
	public AudioClip SWys;
	public AudioClip StratSY;
	private bool ysno1;

	private Cam xj;
	private bool XJno;

	private GameObject yg;
	private YiaoGan YG;

	void Awake () {
		yg = GameObject.Find ("YG");
		YG = yg.GetComponent<YiaoGan> ();
		li = GetComponent<Rigidbody2D> ();
		YinXiao = GetComponent<AudioSource> ();
		xj = GameObject.Find ("XiangJi").GetComponent<Cam> ();
	}
	void Start () {
		m_Scale = transform.localScale;
		if (!ysno1) {
			ysno1 = true;
			AudioSource.PlayClipAtPoint (StratSY, transform.position);
		}
	}
	

	void Update () {
        if (!TingZhiYiDong)
        {
            if (li.velocity.y > MaxJumpSpeed)
            {
                li.velocity = new Vector2(li.velocity.x, MaxJumpSpeed);
            }
            DM_jianche();
            // ISjump is false only while the ground ray hits, so this jump needs ground contact;
            // vertical speed is then forced to 5, and no1 stops the sound repeating until landing
            // clears it.
            if (Input.GetButtonDown("Jump") && !ISjump)
            {//j计算是否在空中
                li.AddForce(Vector2.up * JumpSpeed);
                if (li.velocity.y < 100)
                {
                    li.velocity = new Vector2(li.velocity.x, 5);
                    if (!no1)
                    {
                        no1 = true;
                        YinXiao.clip = Jumpsoud;
                        YinXiao.volume = 0.5f;
                        YinXiao.loop = false;
                        YinXiao.Play();
                    }
                }
            }
            // DM_jianche ran earlier this frame, so a grounded press leaves ISjump false and can't
            // also fire this air jump; Isjump2 then allows one air jump until the next landing.
            if (ISjump && !Isjump2 && Input.GetButtonDown("Jump"))
            {
                Isjump2 = true;
                li.AddForce(Vector2.up * JumpSpeed * 1.2f);
                if (li.velocity.y < 100)
                {

                    li.velocity = new Vector2(li.velocity.x, 6);
                }
                if (!no2)
                {
                    no2 = true;
                    YinXiao.clip = Jumpsoud;
                    YinXiao.loop = false;
                    YinXiao.Play();
                }
            }
        }

        if (ShiWang)
        {

            Instantiate(SWliZhi, transform.position, Quaternion.identity);
            AudioSource.PlayClipAtPoint(SWys, transform.position);
            xj.swPD = true;
            if (!XJno)
            {
                XJno = true;
                print("sdfsdf");
                GameObject.Find("Main Camera").GetComponent<Animator>().SetBool("SW", true);
            }

            Destroy(gameObject);
        }

        if (TingZhiYiDong)
        {
            li.velocity = new Vector2(0, 0);
        }
	}
	void FixedUpdate () {
		if (Time.time > StartMaxTime&&!TingZhiYiDong) {
			move ();
		}
	}
	void move(){

		// Reduces the analog value to its sign, so 0.3 becomes 1 and -0.7 becomes -1; HD_H exposes
		// the result.
		float h= YG.h;
		if (h > 0) {
			h = 1; 
		}
		if (h < 0) {
			h = -1;
		}
		if (h < 0) {
			h = -1;
		}
		if (h == 0) {
			h = 0;
		}
		HD_H = h;


		if (h!=0) {	
			li.AddForce (Vector2.right * h * speed);
		}
		if (h!=0&&!ISjump) {
			isRun = true;
		} else {
			isRun = false;
		}
		if (h == 0) {
			li.velocity = new Vector2 (0, li.velocity.y);
		}
		// The cap keeps the input direction: with MaxSpeed 10, vx 12 and h 1, vx becomes 10.
		if (Mathf.Abs(li.velocity.x) > MaxSpeed) {
			li.velocity = new Vector2 (MaxSpeed * h, li.velocity.y);

		}
	}
	void DM_jianche(){
		// The ground probe is a 0.9-unit ray straight down against DiMianLayer; a hit resets both
		// jump flags and both sound latches.
		RaycastHit2D hitDown = Physics2D.Raycast (transform.position, -Vector2.up, 0.9f, DiMianLayer);
		if (hitDown) {
			ISjump = false;
			Isjump2 = false;
			no1 = false;
			no2 = false;
			// The body rides platforms tagged PingTai as their child, with rotation frozen;
			// landing on other ground calls the parent's DetachChildren, unfreezes rotation and
			// restores the scale saved in Start.
			if (hitDown.transform.tag == "PingTai") {

				transform.rotation = new Quaternion (0, 0, 0, 0);
				transform.SetParent (hitDown.transform);
				GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezeRotation;
			}
			if (hitDown.transform.tag != "PingTai") {
				Transform  X = transform.parent;
				if(X!=null){
					X.DetachChildren ();
					GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
					transform.localScale = m_Scale;
				}
			}
		} else {
			ISjump = true;

		}
	}
}
