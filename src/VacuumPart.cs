/*
 * A draggable vacuum part paired with a peer object. Dragging shows the peer and moves the part
 * over the DragLayer surface, with x and z clamped to a box. On release the part tweens back to
 * its start. On a primary part, touching the peer asks the parent Vacuum to accept it. If
 * accepted, the part hides, the peer stays shown with its normal material, a sound plays and an
 * assembly event is sent. A primary part also pulses in scale as a hint while needShowHint is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VacuumPart : MonoBehaviour
    , IDragHandler                 // 鼠标Down拖动
    , IEndDragHandler              // 鼠标Up抬起
    , IBeginDragHandler            // 鼠标Down拖动
{
    public int partIndex = 0;
    
    /// <summary>
    /// Only a primary part reacts to its peer and shows hints; Start hides the peer of a primary
    /// part.
    /// </summary>
    public bool primary = false;
    public GameObject peer;

    /// <summary>
    /// Added to the hit point's y, so the part rides above the drag surface.
    /// </summary>
    public float offsetY = 0;

    Vector3 originPosition;

    int dragLayerMask;

    bool returning = false;
    bool caught = false;

    Vacuum vacuum;

    public GameObject dragPlaneObj;

    public BoxCollider boxCollider;
    /// <summary>
    /// World-space bounds of boxCollider, taken once in Start; later moves of the box do not update
    /// them.
    /// </summary>
    Vector3 maxV3;Vector3 minV3;

    public Material matHint;
    public Material matNormal;

    public bool needShowHint;
    
    // Use this for initialization
    void Start()
    {
        // Recorded before any hint tween starts, so Revert can restore the true size.
        scaleOri = transform.localScale;

        vacuum = GetComponentInParent<Vacuum>();

        originPosition = transform.position;

        dragLayerMask = LayerMask.GetMask("DragLayer");

        if (primary == true)
        {
            peer.SetActive(false);
        }

        if(boxCollider != null)
        {
            Bounds b = boxCollider.bounds;

            maxV3 = b.max;
            minV3 = b.min;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider collider)
    {
        if(primary == true)
        {

            if (collider.gameObject == peer)
            {
                // caught stays true from here on; nothing in this class resets it.
                caught = true;

                AssembleOK();
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
    }

    /// <summary>
    /// 拖动开始
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (returning == false)
        {
            // Stops the hint pulse and restores the original scale before the part moves.
            Revert();            

            peer.SetActive(true);

            if (dragPlaneObj != null)
            {
                dragPlaneObj.SetActive(true);
                // The drag plane is moved to the part's starting height, so raycasts hit at that
                // level.
                dragPlaneObj.transform.position = new Vector3(dragPlaneObj.transform.position.x, originPosition.y, dragPlaneObj.transform.position.z);
            }

            MoveTool(eventData);
        }
    }

    private void MoveTool(PointerEventData eventData)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, dragLayerMask))
        {
            Debug.DrawLine(ray.origin, hit.point);

            float x = hit.point.x;
            float y = hit.point.y;
            float z = hit.point.z;


            if (boxCollider != null)
            {
                // Example: with the box spanning x from -1 to 1, a hit at x 1.5 puts the part at x
                // 1. y is taken from the hit unclamped.
                if (x > maxV3.x)
                {
                    x = maxV3.x;
                }
                else if (x < minV3.x)
                {
                    x = minV3.x;
                }


                if (z > maxV3.z)
                {
                    z = maxV3.z;
                }
                else if (z < minV3.z)
                {
                    z = minV3.z;
                }
            }

            transform.position = new Vector3(x, y, z) + new Vector3(0, offsetY, 0);
        }
    }

    /// <summary>
    /// 正在拖动
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (returning == false)
        {
            MoveTool(eventData);
        }
    }

    /// <summary>
    /// 拖动结束
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (returning == false)
        {
            if(caught == false)
            {
                // Releasing before the peer was reached plays the wrong sound; both branches then
                // tween the part back.
                EffectSound.PlaySound(SoundName.taskcleansound_wrong);

                Return();
            }
            else
            {
                Return();
            }
        }

        if (dragPlaneObj != null)
        {
            dragPlaneObj.SetActive(false);
        }
    }

    public void ReturnPeerMaterial()
    {
        peer.GetComponent<VacuumPart>().ReturnMaterial();
    }

    public void ReturnMaterial()
    {
        GetComponent<Renderer>().material = matNormal;
    }


    public void Return()
    {
        // Reactivated first because an accepted part is inactive; Vacuum calls Return on accepted
        // parts when a wrong one resets the sequence.
        gameObject.SetActive(true);

        returning = true;

        peer.SetActive(false);

        // returning blocks the drag handlers until the half-second tween ends; the callback then
        // restarts the hint if it is still needed.
        LeanTween.move(gameObject, originPosition, 0.5f).setOnComplete(() =>
        {
            returning = false;

            ShowHint();
        });
    }

    /// <summary>
    /// 装载
    /// </summary> 
    void AssembleOK()
    {
        // Vacuum decides by order. On rejection nothing happens here, and the part returns when
        // its drag ends.
        if(vacuum.VerifyAssembly(this))
        {
            Revert();

            needShowHint = false;

            gameObject.SetActive(false);

            peer.SetActive(true);

            SetPeerNormalMat();

            EffectSound.PlaySound(SoundName.taskcleansound_xcqok);

            com.ootii.Messages.MessageDispatcher.SendMessage(Events.ASSEMBLY_XICHENQI_PART_OK,0);
        }
    }

    void SetPeerHintMat()
    {
        peer.GetComponent<Renderer>().material = matHint;
    }

    void SetPeerNormalMat()
    {
        peer.GetComponent<Renderer>().material = matNormal;
    }
    
    LTDescr hintDescr = null;
    Vector3 scaleOri;
    public void ShowHint()
    {
        if(primary == false)
        {
            return;
        }

        if(needShowHint == false)
        {
            return;
        }

        // A running hint tween is not started again, so repeated calls keep at most one pulse.
        if(hintDescr != null)
        {
            return;
        }

        float ScaleUp = 1.2f;

        // Ping-pongs between the current scale and 1.2 times it, one second each way; Revert
        // cancels it by id.
        hintDescr = LeanTween.scale(gameObject, transform.localScale * ScaleUp, 1f).setLoopPingPong();
    }

    void Revert()
    {
        if(hintDescr != null)
        {
            LeanTween.cancel(hintDescr.id);
            hintDescr = null;
        }

        transform.localScale = scaleOri;
    }
}
