/*
 * Turns a circular drag on a UI element into raising or lowering a coat hanger. On each drag event
 * the pointer is converted to parentRect's local space, and TouchJudge measures how its angle
 * around the local origin changed. A positive change under 180 lifts the hanger 0.0005 per event
 * and turns the wire and handle one way. A negative change lowers it and turns them the other way.
 * At y -0.22 or -0.42 the allowed direction flips and the static touchGoOn is cleared, which stops
 * turning until it is set again. The handle's sound plays while turning and stops when the drag
 * ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DoTheLaundryTaskTouch : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public Transform touchModel;
    public Transform touchWire;
    public Transform coatHanger;
    public RectTransform parentRect;
    public RectTransform img;
    public Camera cam;
    private bool drag;
    private float originAngle, selfAngle1, lastAngle, currentAngle;
    private Vector2 currentPos, lastPos;
    public float rotateSpeed = 1f;
    /// <summary>
    /// Starts false with touchUp true, so the first allowed movement is lowering.
    /// </summary>
    private bool touchDwon;
    private bool touchUp=true;
    /// <summary>
    /// Static, so it is shared by every instance; nothing in this class sets it back to true.
    /// </summary>
    public static bool touchGoOn=true;
    public void OnBeginDrag(PointerEventData eventData)
    {
        drag = true;
        originAngle = GetAngle(eventData.position);
        selfAngle1 = img.transform.eulerAngles.z;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (drag)
        {
            lastAngle = currentAngle;
            // GetAngle must run first, because it refreshes currentPos, which TouchJudge then
            // reads.
            currentAngle = GetAngle(eventData.position);

            // On the first event of a drag, lastPos still holds the previous drag's last point, or
            // zero at startup, so the first step is measured from there.
            var anticlockwise = TouchJudge(currentPos, ref lastPos, Vector2.zero);

            if (anticlockwise > 0 && anticlockwise < 180 && touchDwon == true&&touchGoOn)
            {
                coatHanger.position = new Vector3(coatHanger.position.x, coatHanger.position.y + 0.0005f, coatHanger.position.z);
                touchWire.eulerAngles = new Vector3(90f, touchWire.eulerAngles.y - rotateSpeed, 0);
                touchModel.eulerAngles = new Vector3(0f, -90f, touchModel.eulerAngles.z - rotateSpeed);
                // Hanger y is in world space; reaching -0.22 allows only lowering from now on.
                if (coatHanger.position.y >= -0.22f)
                {
                    touchDwon = false;
                    touchUp = true;
                    touchGoOn = false;
                }

                if (!touchModel.GetComponent<AudioSource>().isPlaying)
                   touchModel.GetComponent<AudioSource>().Play();
            }
            if (anticlockwise < 0 && touchUp == true&&touchGoOn)
            {
                coatHanger.position = new Vector3(coatHanger.position.x, coatHanger.position.y - 0.0005f, coatHanger.position.z);
                touchWire.eulerAngles = new Vector3(90f, touchWire.eulerAngles.y + rotateSpeed, 0);
                touchModel.eulerAngles = new Vector3(0f, -90f, touchModel.eulerAngles.z + rotateSpeed);
                // Reaching -0.42 allows only lifting from now on.
                if (coatHanger.position.y <= -0.42f)
                {
                    touchDwon = true;
                    touchUp = false;
                    touchGoOn = false;
                }
                if (!touchModel.GetComponent<AudioSource>().isPlaying)
                    touchModel.GetComponent<AudioSource>().Play();
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        drag = false;
        touchModel.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Also stores the local point in currentPos as a side effect. The returned Atan2(x, y) angle
    /// is measured from +y, but movement direction comes from TouchJudge instead.
    /// </summary>
    public float GetAngle(Vector2 pos1)
    {
        Vector2 localpos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, pos1, cam, out localpos);
        currentPos = localpos;

        return Mathf.Atan2(localpos.x, localpos.y) * Mathf.Rad2Deg;
    }
    /// <summary>
    /// 触摸事件判断是否为 顺时针 拖动
    /// </summary>
    /// <param name="current">当前受力位置</param>
    /// <param name="last">上个位置</param>
    /// <param name="anchor">支点位置</param>
    /// <returns></returns>
    float TouchJudge(Vector2 current, ref Vector2 last, Vector2 anchor)
    {
        Vector2 LastDir = (last - anchor).normalized;
        Vector2 CurrentDir = (current - anchor).normalized;

        float LastDirDotUpDir = Vector2.Dot(Vector2.right, LastDir);
        float CurrentDirDotUpDir = Vector2.Dot(Vector2.right, CurrentDir);

        float lastF = last.y < anchor.y ? Mathf.Acos(LastDirDotUpDir) * Mathf.Rad2Deg : (-Mathf.Acos(LastDirDotUpDir) * Mathf.Rad2Deg);
        float currentF = current.y < anchor.y ? Mathf.Acos(CurrentDirDotUpDir) * Mathf.Rad2Deg : (-Mathf.Acos(CurrentDirDotUpDir) * Mathf.Rad2Deg);

        // Writes back through ref, so lastPos always holds the previous call's point.
        last = current;

        return -lastF + currentF;
    }
}
