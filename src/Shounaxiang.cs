/*
 * Acts as a drop container for draggable KetingItem objects whose ColorSelect index equals
 * colorIndex, driven entirely by the classify drag messages. When a matching item is picked up or
 * dragged over this container's collider, ShowHint pulses the container's scale. On drag end, a
 * hit on the collider flies the item into the next free slot from targetPosArray, reparents it
 * here and announces the collection. A miss sends the item back. The pulse tween handle and the
 * captured resting scale are shared between ShowHint and DragEnd.
 */
using UnityEngine;
using com.ootii.Messages;
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public class Shounaxiang : MonoBehaviour
{
    /// <summary>
    /// Only items whose ColorSelect.index equals this value get a reaction; at -1 no item matches
    /// unless one also carries -1.
    /// </summary>
    public int colorIndex = -1;

    /// <summary>
    /// The pointer raycast must hit exactly this GameObject for the drag to count as over the
    /// container.
    /// </summary>
    public GameObject collider;
    public Transform[] spline;
    /// <summary>
    /// Slots are handed out in array order, one per landed item, by GetOneTargetTransform.
    /// </summary>
    public Transform[] targetPosArray;
    private int targetPosIndex = 0;
    /// <summary>
    /// Non-null only while a hint pulse is running; its completion callback resets it to null.
    /// </summary>
    private LTDescr hintLTDescr;

    private void Awake()
    {
        // These listeners are added in Awake and removed in OnDestroy, so a destroyed container
        // stops receiving drag messages.
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_START, DragStart);
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING, Draging);
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_END, DragEnd);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This is the resting scale, captured on the first ShowHint; Vector3.zero means it has not
    /// been captured yet.
    /// </summary>
    private Vector3 oldLocalScale;

    void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_START, DragStart);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING, Draging);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_END, DragEnd);
    }

    private void DragStart(IMessage message)
    {
        KetingItem item = message.Sender as KetingItem;
        if (item != null)
        {
            if (item.gameObject.GetComponent<ColorSelect>().index == colorIndex)
            {
                // The hint starts as soon as a matching item is picked up, whatever the pointer is
                // over.
                ShowHint();
            }
        }
    }

    private void Draging(IMessage message)
    {
        bool targetOK = false;
        KetingItem item = message.Sender as KetingItem;
        if (item != null)
        {
            if (item.gameObject.GetComponent<ColorSelect>().index == colorIndex)
            {
                // message.Data is read as PointerEventData, and its screen position is cast
                // through the main camera against InteractLayerMask only.
                Ray ray = Camera.main.ScreenPointToRay((message.Data as PointerEventData).position);
                RaycastHit hit;
                bool isCollider = Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.InteractLayerMask);
                if (isCollider)
                {
                    if (hit.collider.gameObject == collider)
                    {
                        targetOK = true;
                    }
                }

                if (targetOK)
                {
                    ShowHint();
                }
            }
        }
    }

    private void DragEnd(IMessage message)
    {
        bool targetOK = false;
        KetingItem item = message.Sender as KetingItem;
        if (item != null)
        {
            if (item.gameObject.GetComponent<ColorSelect>().index == colorIndex)
            {
                Ray ray = Camera.main.ScreenPointToRay((message.Data as PointerEventData).position);
                RaycastHit hit;
                bool isCollider = Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.InteractLayerMask);
                if (isCollider)
                {
                    if (hit.collider.gameObject == collider)
                    {
                        targetOK = true;
                    }
                }

                if (targetOK)
                {
                    Utility.SetLayer(item.gameObject, (int)LayerInfo.NullMask, true);
                    if (hintLTDescr != null)
                    {
                        // Cancelling stops the pulse mid-way, so the scale is tweened back to
                        // oldLocalScale rather than left enlarged.
                        LeanTween.cancel(hintLTDescr.id);
                        hintLTDescr = null;
                        LeanTween.scale(gameObject, oldLocalScale, 0.5f);
                        EnterShounaxiang(item);
                    }
                    else
                    {
                        EnterShounaxiang(item);
                    }
                }
                else
                {
                    // A matching item dropped anywhere other than the collider returns to its
                    // starting position.
                    item.MoveToOrinalPos();
                }
            }
        }
    }

    private void EnterShounaxiang(KetingItem item)
    {
        float time = 0.5f;
        Transform t = GetOneTargetTransform();
        // The four points run from spline[0] to the slot, with each endpoint repeated as its own
        // handle.
        Vector3[] points = new Vector3[]{spline[0].position,spline[0].position, t.position ,t.position};
        // The item shrinks to half its current scale while it moves; for example, (2,2,2) becomes
        // (1,1,1) over 0.5 s.
        LeanTween.scale(item.gameObject, item.transform.localScale * 0.5f, time);
        LeanTween.move(item.gameObject, points, time).setOnComplete(()=>
        {
            EffectSound.PlaySound(SoundName.tasktoysound_down);
            MessageDispatcher.SendMessage(Events.CLASSIFICATION_COLLECTED, 0);
            // The item is reparented only after the move completes.
            item.gameObject.transform.parent = transform;
        });
    }

    private void ShowHint()
    {
        if (oldLocalScale.Equals(Vector3.zero))
        {
            oldLocalScale = new Vector3(transform.localScale.x,transform.localScale.y,transform.localScale.z);
        }
        // With a scale of (1,1,1), the pulse target is (1.5,1.5,1.5).
        float didtanceMul = 1.5f;
        Vector3 targetScale = new Vector3(didtanceMul*transform.localScale.x,didtanceMul*transform.localScale.y,didtanceMul*transform.localScale.z);
        // A running pulse is not restarted, so repeated Draging messages do not stack tweens.
        if (hintLTDescr != null)
        {
            return;
        }
        // The ping-pong loop grows the container to the target and back once, then clears the
        // handle so a later hint can start.
        hintLTDescr = LeanTween.scale(gameObject, targetScale, 0.5f).setLoopPingPong(1).setOnComplete(() =>
        {
            hintLTDescr = null;
        });
    }

    private Transform GetOneTargetTransform()
    {
        // This returns null when there is no array or when every slot is already used, which
        // happens once targetPosIndex reaches Length.
        if (targetPosArray == null || targetPosIndex == targetPosArray.Length)
        {
            return null;
        }

        Transform temp = targetPosArray[targetPosIndex];
        targetPosIndex++;
        return temp;
    }
}
