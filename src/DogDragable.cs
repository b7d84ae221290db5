/*
 * Controls a dog that the player can pick up and drop and that also walks to targetTrans by
 * itself. The CLEAN_ROBOT_TASK_CAN_DRAG message enables dragging and schedules a run two seconds
 * later. Pointer down lifts the dog, drag events move it along surfaces on ClearUpLayerMask, and
 * pointer up drops it to the floor and schedules another run. Landing near the target, or coming
 * near it while running, stops the shared CleanTool and settles the dog on the target, where a
 * scale pulse starts after five seconds; landing elsewhere starts the tool. The LTDescr fields are
 * null when their tween is not pending.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.EventSystems;

public class DogDragable : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public Transform targetTrans;
    public GameObject colliderTargetObj;
    public CleanTool tool;
    public Animator animatorDog;
    public ParticleSystem mParticleSystem;
    public bool canDrag = false;
    public GameObject dragPlane;

    private LTDescr jumpDescr;
    private bool isDraging = false;

    private LTDescr mReadyDescr;

    /// <summary>
    /// Height the dog rests at; drag positions below it are raised to it, and landing snaps to it.
    /// </summary>
    public float C_Idle_Y = 0.128f;
    public float stayTime = 2f;
    /// <summary>
    /// Horizontal units per second for runs; see GetTime.
    /// </summary>
    public float speed = 0.5f;
    public bool needJump = true;
    /// <summary>
    /// XZ distance at which a running dog counts as arrived and jumps onto the target.
    /// </summary>
    public float disRuntoTarget = 0.5f;
    /// <summary>
    /// XZ radius checked after a drop: inside it the dog settles at the target and the tool stops,
    /// and outside it the tool starts.
    /// </summary>
    public float disDropToFloor = 0.3f;
    void Start()
    {
        dragPlane.SetActive(false);
        // Dragging stays disabled until this message arrives; OnDestroy removes the same listener.
        MessageDispatcher.AddListener(Events.CLEAN_ROBOT_TASK_CAN_DRAG, CanDrag);
        // Saved here so the hint pulse can be undone by restoring this scale.
        oldScale = transform.localScale;
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        if (mHintDescr != null)
        {
            LeanTween.cancel(mHintDescr.id);
        }
        MessageDispatcher.RemoveListener(Events.CLEAN_ROBOT_TASK_CAN_DRAG, CanDrag);
    }

    void OnTriggerEnter(Collider collider)
    {
    }


    public void OnDrag(PointerEventData eventData)
    {
        if (!canDrag)
        {
            return;
        }
        MoveTool(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!canDrag)
        {
            return;
        }
        dragPlane.SetActive(false);
        // Cancelling first leaves the new two-second run timer as the only pending one; on
        // landing, the drop decides whether the tool starts.
        CancelAllDscer();
        ReadyRunToTarget();
        DropFromAirToFloor();

    }

    public void StopAllControl()
    {
        // Halts the tool and pending run tweens. A dog still held is dropped, and canDrag is
        // cleared so later pointer events are ignored.
        tool.StopClean();
        CancelAllDscer();
        if (isDraging)
        {
            dragPlane.SetActive(false);
            DropFromAirToFloor();
        }
        canDrag = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!canDrag)
        {
            return;
        }

        // Ends any waiting or running hint pulse and restores oldScale, so the dog is not carried
        // at a mid-pulse size of up to 1.1 times normal.
        if (mHintDelayDescr != null)
        {
            LeanTween.cancel(mHintDelayDescr.id);
            mHintDelayDescr = null;
        }
        if (mHintDescr != null)
        {
            LeanTween.cancel(mHintDescr.id);
            transform.localScale = oldScale;
            mHintDescr = null;
        }

        EffectSound.PlaySound(SoundName.pet_dogbaoyuan, false);
        isDraging = true;

        dragPlane.SetActive(true);
        CancelAllDscer();

        animatorDog.Play("A_run");

    }

    private void MoveTool(PointerEventData eventData)
    {
        var ray = Camera.main.ScreenPointToRay(eventData.position);
        Debug.DrawLine(ray.origin, Camera.main.transform.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.ClearUpLayerMask))
        {
            float y = hit.point.y;
            // Keeps the dog at or above its resting height: with the default value, a hit at y
            // 0.05 places it at 0.128.
            if (y < C_Idle_Y)
            {
                y = C_Idle_Y;
            }
            transform.position = new Vector3(hit.point.x, y, hit.point.z);
        }
    }

    private void ReadyRunToTarget(float t = 2f)
    {
        // Waits two seconds by default. RunToTarget's completion calls it with 0.2 s to keep
        // chasing while the tool is running.
        mReadyDescr = LeanTween.delayedCall(t, () =>
        {
            mReadyDescr = null;
            RunToTarget();
        });

    }

    private LTDescr mHintDelayDescr;
    private LTDescr mHintDescr;
    private Vector3 oldScale;
    private LTDescr mMoveDescr;
    private void RunToTarget()
    {
        EffectSound.PlaySound(SoundName.pet_dogwangwang, false);
        if (targetTrans == null)
        {
            return;
        }

        // Already within disRuntoTarget: stop the tool and jump instead of running.
        if (CheckCloseToTarget(disRuntoTarget))
        {
            Debug.LogWarning("CheckCloseToTarget~~~~(disRuntoTarget)");
            tool.StopClean();
            JumpToTarget();

            if (mMoveDescr != null)
            {
                LeanTween.cancel(mMoveDescr.id);
                mMoveDescr = null;
            }

            return;
        }

        // pos is taken once at height 0, so if the target moves, the dog follows it only through a
        // later RunToTarget call.
        var pos = new Vector3(targetTrans.position.x, 0, targetTrans.position.z);
        transform.LookAt(pos);
        float time = GetTime(pos);
        animatorDog.Play("A_run");

        // Finishing without coming close schedules another run after 0.2 s if the tool is running.
        // Each frame the update callback checks distance and, once close, stops the tool, jumps
        // and cancels this same tween.
        mMoveDescr = LeanTween.move(gameObject, pos, time).setOnComplete(() =>
        {
            if (tool.isRunning)
            {
                Debug.LogWarning("ReadyRunToTarget(0.2f)");
                ReadyRunToTarget(0.2f);
            }
            mMoveDescr = null;
        }).setOnUpdate(value =>
         {
             if (CheckCloseToTarget(disRuntoTarget))
            {
                 Debug.LogWarning("CheckCloseToTarget(disRuntoTarget)");
                 tool.StopClean();
                 JumpToTarget();

                if (mMoveDescr != null)
                {
                    LeanTween.cancel(mMoveDescr.id);
                    mMoveDescr = null;
                }
             }
         });
    }

    private bool CheckCloseToTarget(float _dis)
    {
        // Height is ignored: a dog at (0,·,0) and a target at (0.3,·,0.4) are 0.5 apart, which
        // counts as close for the default disRuntoTarget of 0.5.
        var dis = Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(targetTrans.position.x, targetTrans.position.z));
        if (dis <= _dis)
        {
            return true;
        }
        return false;
    }

    private LTDescr JumpToTargetDescr;
    private void JumpToTarget()
    {
        // A jump already in flight is not restarted, so repeated close checks during one approach
        // start only one jump.
        if (JumpToTargetDescr != null)
        {
            return;
        }
        animatorDog.Play("A_jump_idle");
        var targetPos = new Vector3(targetTrans.position.x, C_Idle_Y, targetTrans.position.z);
        var myPos = new Vector3(transform.position.x, C_Idle_Y, transform.position.z);
        // The jump covers half the gap in 0.2 s: from (0,·,0) toward (2,·,4) it lands at (1,
        // C_Idle_Y, 2), then StayToTarget snaps onto the target.
        var middlePos = new Vector3((targetPos.x + myPos.x) / 2, C_Idle_Y, (targetPos.z + myPos.z) / 2);

        JumpToTargetDescr = LeanTween.move(gameObject, middlePos, 0.2f).setOnComplete(() =>
        {
            StayToTarget();
            JumpToTargetDescr = null;
        });
    }

    private void StayToTarget()
    {
        if (mHintDelayDescr != null)
        {
            LeanTween.cancel(mHintDelayDescr.id);
            mHintDelayDescr = null;
        }
        if (mHintDescr != null)
        {
            LeanTween.cancel(mHintDescr.id);
            transform.localScale = oldScale;
            mHintDescr = null;
        }
        animatorDog.Play("C_idle");
        transform.position = new Vector3(targetTrans.position.x, C_Idle_Y, targetTrans.position.z);

        // Five seconds after settling, the dog pulses between oldScale and 1.1 times it, one
        // second each way. Pointer down, another StayToTarget or destruction cancels it.
        mHintDelayDescr = LeanTween.delayedCall(5, () => {
            mHintDelayDescr = null;
            var newScale = oldScale * 1.1f;
            mHintDescr = LeanTween.scale(gameObject, newScale, 1f).setLoopPingPong();

        });
    }

    private float GetTime(Vector3 pos)
    {
        var dis = Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(pos.x, pos.z));
        // Duration grows with horizontal distance: 1.5 units at the default speed of 0.5 takes 3
        // s.
        return dis / speed;
    }

    private void CanDrag(IMessage message)
    {
        canDrag = true;
        ReadyRunToTarget();
    }

    /// <summary>
    /// Cancels only the run and run-delay tweens; jump, hint and StartRun tweens continue.
    /// </summary>
    private void CancelAllDscer()
    {
        if (mMoveDescr != null)
        {
            LeanTween.cancel(mMoveDescr.id);
            mMoveDescr = null;
        }
        if (mReadyDescr != null)
        {
            LeanTween.cancel(mReadyDescr.id);
            mReadyDescr = null;
        }
    }

    private void DropFromAirToFloor()
    {
        // Lowers the dog to y 0 in 0.2 s, then snaps it to C_Idle_Y. isDraging stays true until
        // this landing completes.
        LeanTween.moveY(gameObject, 0f, 0.2f).setOnComplete(() =>
        {
            if (mParticleSystem != null)
            {
                // Stopping before playing restarts the dust effect from the beginning even if it
                // is still playing.
                mParticleSystem.Stop();
                mParticleSystem.Play();
            }
            animatorDog.Play("C_idle");
            transform.position = new Vector3(transform.position.x, C_Idle_Y, transform.position.z);
            if (CheckCloseToTarget(disDropToFloor))
            {
                tool.StopClean();
                StayToTarget();
            }
            else
            {
                tool.StartClean();
            }
            
            isDraging = false;
        });
    }

    public float StartRun(Vector3 to, bool bsleep = false, bool blookAtCamera = true)
    {
        var pos = new Vector3(to.x, to.y, to.z);
        transform.LookAt(pos);
        animatorDog.Play("A_run");
        float time = GetTime(pos);

        // This move is not stored in mMoveDescr, so CancelAllDscer does not stop it; callers get
        // its duration as the return value.
        LeanTween.move(gameObject, pos, time).setOnComplete(() =>
        {
            if (bsleep)
            {
                animatorDog.Play("C_idle");
                // blookAtCamera matters only when bsleep is true.
                if (blookAtCamera)
                {
                    LookAtMainCamera();
                }
            }
        });
        return time;
    }

    private void LookAtMainCamera()
    {
        var pos = new Vector3(Camera.main.transform.position.x, 0f, Camera.main.transform.position.z);
        transform.LookAt(pos);
    }
}
