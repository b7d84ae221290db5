/*
 * Makes a trash item the player picks up and throws. Pressing it freezes its Rigidbody, turns
 * gravity off and moves it to the pointer's hit on the DragLayer, no lower than y 0.15. Begin,
 * drag and end messages are broadcast along the way. Releasing it unfreezes the body and applies a
 * velocity change from the average drag speed. ShowHint turns on a scale pulse every 5 s, and the
 * first press turns it off for good.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Messages;

public class Trash : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public bool recycle;

    [HideInInspector]
    public bool caught;

    private CleanTask task;

    private int dragLayerMask;

    private bool returning = false;

    private Rigidbody rigidbody;

    private Vector3 pos1;
    private Vector3 pos2;

    private float t1;
    private float t2;

    private Vector3 scaleOri;

    // 收集操作暗示
    private bool showHintAniNever;
    private bool showHintAni = false;
    /// <summary>
    /// Starts at 0, so the first pulse fires on the first Update after ShowHint.
    /// </summary>
    private float showHintLastTime;
    private float showHintTimes = 5f;
    LTDescr showHintDescr;
    void Start()
    {
        dragLayerMask = LayerMask.GetMask("DragLayer");
        scaleOri = transform.localScale;
    }

    void Update()
    {
        if(!showHintAniNever && showHintAni)
        {
            if(Time.realtimeSinceStartup - showHintLastTime > showHintTimes)
            {
                showHintLastTime = Time.realtimeSinceStartup;
                if(showHintDescr != null)
                {
                    LeanTween.cancel(showHintDescr.id);
                    showHintDescr = null;
                }
                float radio = 1.2f;
                Vector3 temp = new Vector3(transform.localScale.x * radio, transform.localScale.y* radio, transform.localScale.z * radio);
                // The 1.2× scale is computed from the current scale and ping-pongs twice, after
                // which the original scale is restored exactly.
                showHintDescr = LeanTween.scale(gameObject, temp, 0.5f).setLoopPingPong(2).setOnComplete(()=>{
                    showHintDescr = null;
                    transform.localScale = scaleOri;
                });
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Stops a running pulse and restores scale before dragging, so the item is not dragged at
        // an enlarged size.
        if(showHintDescr != null)
        {
            transform.localScale = scaleOri;
            LeanTween.cancel(showHintDescr.id);
            showHintDescr = null;
        }
        showHintAniNever = true;
        // The Rigidbody is fetched here, so OnPointerUp needs a prior press on this item. Until
        // StartFall has added a Rigidbody, this call fails.
        rigidbody = GetComponent<Rigidbody>();
        rigidbody.useGravity = false;
        rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        MessageDispatcher.SendMessage(this, Events.CLASSIFICATION_TRASH_BEGIN_DRAG, null, 0);
        // The press position and time are kept to compute the throw speed on release.
        pos1 = transform.position;
        t1 = Time.realtimeSinceStartup;
        MoveTool(eventData);
        EffectSound.PlaySound(SoundName.tasklaji_buttonclick);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    void MoveTool(PointerEventData eventData)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, dragLayerMask))
        {
            float x = hit.point.x;
            float y = hit.point.y;
            float z = hit.point.z;
            // Keeps dragged trash at least 0.15 units above the ground, even when the ray hits
            // lower.
            if(y < 0.15)
            {
                y = 0.15f;
            }
            transform.position = new Vector3(x,
                                             y,
                                             z);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        MoveTool(eventData);
        MessageDispatcher.SendMessage(this, Events.CLASSIFICATION_TRASH_DRAG, eventData.position);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        rigidbody.constraints = RigidbodyConstraints.None;

        t2 = Time.realtimeSinceStartup;
        pos2 = transform.position;
        // The force uses the average speed from press to release, with no X component. For
        // example, moving z by 1.0 and y by 0.4 over 0.5 s gives velocity changes of 1.0×0.5 = 1.0
        // on z and 0.8×0.3 = 0.24 on y.
        rigidbody.AddForce(0f, (pos2 - pos1).y / (t2 - t1) * 0.3f, (pos2 - pos1).z / (t2 - t1) * 0.5f, ForceMode.VelocityChange);

        MessageDispatcher.SendMessage(this, Events.CLASSIFICATION_TRASH_END_DRAG, eventData.position);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Only arms the pulse. Update then runs it every 5 s until the item is pressed.
    /// </summary>
    public void ShowHint()
    {
        showHintAni = true;
    }
}
