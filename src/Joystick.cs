/*
 * Drives an on-screen joystick knob from UI drag events and publishes its offset as static axis
 * values. The drag handlers only record state. Update moves the knob and writes joystickH and
 * joystickV each frame, and when no drag is active it resets both to zero and returns the knob to
 * its start position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Vector3 normalCenter;
    public static float joystickH;
    public static float joystickV;

    private bool isDrag;
    private Vector3 startPos;
    private Vector3 dragPos;

    void Awake()
    {
        isDrag = false;
        startPos = transform.localPosition;
    }
	// Update is called once per frame
	void Update ()
    {
        if (isDrag)
        {
            float dis = Vector3.Distance(dragPos, normalCenter);
            Vector3 dir = dragPos - normalCenter;
            // Beyond 45 units the knob is drawn 50 units along the drag direction, while the axis
            // values below use the full offset.
            if(dis > 45)
            {
                transform.localPosition = dir.normalized * 50;
            }
            else
            {
                transform.localPosition = dir;
            }
            // The offset is scaled by 1/1000, so a drag 40 units right of normalCenter gives
            // joystickH = 0.04.
            joystickH = dir.x / 1000f;
            joystickV = dir.y / 1000f;
        }
        else
        {
            transform.localPosition = startPos;
            joystickH = 0;
            joystickV = 0;
        }
        
	
	}

    //开始拖曳
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
    }

    //移动摇杆
    public void OnDrag(PointerEventData eventData)
    {
        dragPos = eventData.position;
    }

    //结束拖曳
    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }
}
