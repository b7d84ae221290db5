/*
 * Acts as a drop container for draggable KetingItem objects whose typeIndex equals this
 * component's typeIndex, using the same classify drag messages and scale-pulse hint as the
 * colour-based container. A drop over the collider flies the item to the world target named by its
 * DragItemPos component, matching that target's scale and rotation. When the flight ends, the item
 * is swapped for its placed counterpart, and a collection message is sent. A miss sends the item
 * back to its start. The pulse handle and the resting scale are shared between ShowHint and
 * DragEnd.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.EventSystems;
using System;

public class ShounaxiangType : MonoBehaviour
{
    /// <summary>
    /// An item reacts here only when its typeIndex equals this value.
    /// </summary>
    public int typeIndex = -1;

    /// <summary>
    /// The pointer raycast must hit this exact GameObject for a drop to succeed.
    /// </summary>
    public GameObject collider;
    /// <summary>
    /// Only spline[0] is read; it is the start of each item's flight path.
    /// </summary>
    public Transform[] spline;
    private LTDescr hintLTDescr;

    void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_START, DragStart);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING, Draging);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_END, DragEnd);
    }

    private void Awake()
    {
        // These listeners are paired with the removals in OnDestroy.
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


    private void DragStart(IMessage message)
    {
        KetingItem item = message.Sender as KetingItem;
        if (item != null)
        {
            if (item.typeIndex == typeIndex)
            {
                ShowHint();
            }
        }
    }

    /// <summary>
    /// 拖动
    /// </summary>
    private void Draging(IMessage message)
    {
        bool targetOK = false;
        KetingItem item = message.Sender as KetingItem;
        if (item != null)
        {
            if (item.typeIndex == typeIndex)
            {
                // The pointer position from the PointerEventData is cast through the main camera
                // against InteractLayerMask only.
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

    /// <summary>
    /// This is the resting scale, set by the first ShowHint call; zero means it has not been
    /// captured yet.
    /// </summary>
    private Vector3 oldLocalScale;

    /// <summary>
    /// 拖动结束
    /// </summary>
    private void DragEnd(IMessage message)
    {
        bool targetOK = false;
        KetingItem item = message.Sender as KetingItem;
        if (item != null)
        {
            if (item.typeIndex == typeIndex)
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
                        // Stopping the pulse mid-way means the scale must be tweened back to the
                        // captured resting value.
                        LeanTween.cancel(hintLTDescr.id);
                        hintLTDescr = null;
                        LeanTween.scale(gameObject, oldLocalScale, 0.5f).setOnComplete(() =>
                        {

                        });
                        EnterShounaxiang(item);
                    }
                    else
                    {
                        EnterShounaxiang(item);
                    }
                }
                else
                {
                    // A missed drop returns the item to its starting position.
                    item.MoveToOrinalPos();
                }
            }
        }
    }

    private void EnterShounaxiang(KetingItem item)
    {
        float time = 0.5f;
        
        // The item's DragItemPos gives two transforms: worldTargetTransform is where the item
        // flies, and targetTransform is the object revealed on landing.
        DragItemPos posCom =item.gameObject.GetComponent<DragItemPos>();
        Transform t = posCom.targetTransform;
        Transform worldT = posCom.worldTargetTransform;
        // The path runs from spline[0] to worldT, with each endpoint repeated as its own handle.
        Vector3[] points = new Vector3[] { spline[0].position,spline[0].position, worldT.position, worldT.position };

        // Scale and rotation are tweened over the same 0.5 s so the item arrives looking like its
        // target.
        LeanTween.scale(item.gameObject, worldT.localScale, time);
        LeanTween.rotate(item.gameObject, worldT.rotation.eulerAngles, time);
        LeanTween.move(item.gameObject, points, time).setOnComplete(()=>
        {
            EffectSound.PlaySound(SoundName.tasktoysound_down);
            // The placed object is shown and the dragged item hidden, then posCom refreshes its
            // mesh and material.
            posCom.targetTransform.gameObject.SetActive(true);
            item.gameObject.SetActive(false);
            posCom.ForceSetMeshAndMat();
            // Both container classes send CLASSIFICATION_COLLECTED with data 0 once for each
            // landed item.
            MessageDispatcher.SendMessage(Events.CLASSIFICATION_COLLECTED,0);
        });
    }

    private void ShowHint()
    {
        if (oldLocalScale.Equals(Vector3.zero))
        {
            oldLocalScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }

        // With a scale of (2,2,2), the pulse target is (3,3,3).
        float didtanceMul = 1.5f;
        Vector3 targetScale = new Vector3(didtanceMul * transform.localScale.x, didtanceMul * transform.localScale.y,
            didtanceMul * transform.localScale.z);
        // An active pulse is not restarted, so repeated drag messages do not stack tweens.
        if (hintLTDescr != null)
        {
            return;
        }

        // The container grows to the target and back once; on completion the handle is cleared so
        // a new hint can run.
        hintLTDescr = LeanTween.scale(gameObject, targetScale, 0.5f).setLoopPingPong(1).setOnComplete(() =>
        {
            hintLTDescr = null;
        });
    }
}
