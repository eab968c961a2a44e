/*
 * Drives an on-screen joystick knob: drag events record the pointer position, and Update clamps
 * the knob around the parent's anchored position and sets a horizontal value h; releasing the knob
 * returns it to its start and sets h to zero.
 */
using UnityEngine; 
using UnityEngine.EventSystems; 
public class YiaoGan : MonoBehaviour, IBeginDragHandler, IDragHandler,IEndDragHandler {
    public Vector3 zhongXin;
	public float h;
	private bool isDrag;//是否被拖拽

    Vector3 startPos;//摇杆起始位置
    Vector3 dragPos;//拖拽点坐标

	// Use this for initialization
	void Awake () {
        zhongXin = transform.parent.GetComponent<RectTransform>().anchoredPosition3D;//转盘坐标
        startPos = transform.localPosition;//摇杆起始坐标
    }
   
	// Update is called once per frame
    void Update()
    {
        if (isDrag)
        {
            float dis = Vector3.Distance(dragPos, zhongXin);//摇杆与转盘之间的距离
            Vector3 dir = dragPos - zhongXin;//方向
			print(h);
            //限制距离在50以内
            if (dis > 45)
            {
                transform.localPosition = dir.normalized * 50;
            }
            else
            {
                transform.localPosition = dir;
            }
			// Below 30, h keeps its last value; a dir.x of 200 gives h = 0.2.
			if (dis > 30) {
				h=dir.x/1000;
            
			}
        }
        else
        {
            transform.localPosition = startPos;//摇杆位置回归初始值
            h = 0;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        dragPos = eventData.position;//获取拖拽点坐标
    }
}
