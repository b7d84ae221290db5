/*
 * Makes a draggable carrier for a set of trash objects. It follows the pointer on the DragLayer,
 * keeps the grab offset, and is clamped to y ≥ 0 and z ≥ −5.8. Entering the ashbin trigger snaps
 * it to a tip pose and rotates it. Each trash object then moves in turn into the bin, with one
 * message per item. After the last one, Update plays a return path through MidTrans to EndTrans
 * and reports TipWithSaobaOver upward. Releasing the drag outside the bin tweens it back to its
 * starting position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Messages;

public class TipTrashs : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject[] trashs;
    public Transform tipPosition;
    public Transform tipTargetPosition;
    /// <summary>
    /// Set once tipping starts and never cleared, so later drags and trigger entries are ignored.
    /// </summary>
    bool tiping;
    int layerMask;

    /// <summary>
    /// Index of the next object to empty. It reaches trashs.Length when all are done, and Update
    /// pushes it one past that so the exit animation starts once.
    /// </summary>
    int tipCount = 0;

    public Animator lajitongAnimator;

    public GameObject ashbinCollider;

    public Role roleDatou;

    Vector3 positionOri;
    Vector3 rotationOri;

    public GameObject PlaneObj;

    public Transform EndTrans;
    public Transform MidTrans;
    void Start()
    {
        layerMask = LayerMask.GetMask("DragLayer");
        positionOri = transform.position;
        rotationOri = transform.rotation.eulerAngles;
    }   

    void Update()
    {
        // Incrementing right away stops the check matching again on later frames.
        if(tipCount == trashs.Length)
        {
            tipCount ++;
            LeanTween.delayedCall(1f, ()=>{
                // The sequence first rotates back to the original angles while moving to MidTrans
                // in parallel over 0.2 s and 0.4 s, then moves to EndTrans over 1 s.
                LTSequenceAnimation tempSequence = new LTSequenceAnimation();

                LTSpawnAnimation tempSpawn = new LTSpawnAnimation();
                
                LTRotateToAnimation tempRotate = new LTRotateToAnimation(gameObject, rotationOri, 0.2f);
                tempSpawn.addAnim(tempRotate);

                LTMoveToAnimation tempMove = new LTMoveToAnimation(gameObject, MidTrans.position, 0.4f, false, LeanTweenType.notUsed);
                tempSpawn.addAnim(tempMove);
                tempSequence.addAnim(tempSpawn);
                
                LTMoveToAnimation tempMove2 = new LTMoveToAnimation(gameObject, EndTrans.position, 1f, false, LeanTweenType.notUsed);
                tempSequence.addAnim(tempMove2);
                tempSequence.play();
                tempSequence._finishCallBackForUser = () =>{
                    SendMessageUpwards("TipWithSaobaOver", SendMessageOptions.DontRequireReceiver);
                };
            });
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        // Ignores the bin while a move-back tween is still running, so a released carrier passing
        // the bin on its way home does not tip.
        if(collider.gameObject.Equals(ashbinCollider) && !tiping && mMoveBackDescr == null)
        {
            tiping = true;
            gameObject.transform.position = tipPosition.position;
            if(roleDatou != null)
            {
                roleDatou.animator.Play(roleDatou.aniNameDianTou);
                roleDatou.animator.SetBool("toDaiJiZhaYan", true);
            }
            LeanTween.rotateLocal(gameObject, new Vector3(-30, -133, 0), 0.5f).setOnComplete(()=>{
                StartTipTrashs();
            }).setOnStart(()=>{
                // The lid opens only before the first object is emptied.
                if(tipCount == 0 && lajitongAnimator != null)
                {
                    lajitongAnimator.Play("kai");
                }
            });
        }
    }

    /// <summary>
    /// Empties one object at a time. Each tween's completion advances tipCount and calls this
    /// again, so objects leave in array order and the chain stops at trashs.Length.
    /// </summary>
    void StartTipTrashs()
    {
        if(tipCount < trashs.Length)
        {
            GameObject obj = trashs[tipCount];
            float time = 0.2f;
            LeanTween.scale(obj, new Vector3(0.8f, 0.8f, 0.8f), time);
            LeanTween.move(obj, tipTargetPosition.position, time).setOnComplete(()=>{
                MessageDispatcher.SendMessage(Events.CLEAR_TRASH_PUT_TO_ASBIN_FININSH);
                tipCount ++;
                obj.SetActive(false);
                StartTipTrashs();
                // The lid closes after the last object, in the same callback that ends the chain.
                if(tipCount == trashs.Length)
                {
                    if(lajitongAnimator != null)
                    {
                        lajitongAnimator.Play("guan");
                    }
                }
            });
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if(!tiping)
        {
            MoveTool(eventData);
        }
    }

    /// <summary>
    /// The screen-space gap between the carrier and the grab point, taken at drag start and added
    /// to every later pointer position.
    /// </summary>
    Vector2 offset;

    void MoveTool(PointerEventData eventData)
    {
        // For example, if the carrier is at screen (400,300) and the pointer starts at (380,320),
        // the offset is (20,−20). A later pointer at (500,500) then casts from (520,480), so the
        // carrier keeps its place relative to the finger.
        Ray ray = Camera.main.ScreenPointToRay(eventData.position + offset);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask))
        {
            float x = hit.point.x;
            float y = hit.point.y;
            float z = hit.point.z;
            // Clamps keep the carrier above the floor plane and no nearer than z −5.8.
            if(y < 0)
            {
                y = 0;
            }
            if(z < -5.8f)
            {
                z = -5.8f;
            }
            transform.position = new Vector3(x,
                                             y,
                                             z);
        }
    }

    LTDescr mMoveBackDescr;
    public void OnEndDrag(PointerEventData eventData)
    {
        if(!tiping)
        {
            // Holding this handle lets OnTriggerEnter tell that a return is in flight; the
            // completion callback clears it.
            mMoveBackDescr = LeanTween.move(gameObject, positionOri, 0.2f).setOnComplete(()=>{
                mMoveBackDescr = null;
            });
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        var tempTipScreenpos = Camera.main.WorldToScreenPoint(gameObject.transform.position);

        offset = new Vector2(tempTipScreenpos.x, tempTipScreenpos.y) - eventData.position;

        if(!tiping)
        {
            MoveTool(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // PlaneObj is hidden from press to release.
        PlaneObj.SetActive(false);
        if(roleDatou != null)
        {
            roleDatou.animator.Play(roleDatou.aniNameDianTou);
            roleDatou.animator.SetBool("toDaiJiZhaYan", true);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        PlaneObj.SetActive(true);
    }
}
