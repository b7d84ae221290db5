/*
 * Keeps a character idle for a fixed interval while letting the player click it, and each click
 * plays a reaction and restarts the interval. The root runs a wait timer in parallel with a
 * sequence that hooks the character's click event, plays the click reaction whenever the click
 * callback raises a flag, waits for the timer, and then unhooks the event. The click reaction is
 * its own sequence: play the animation named by the click handler's result, turn to face the
 * camera, then wait until that animation state ends. The second class builds a root that also
 * turns the character toward the camera each time the camera stops moving.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class CharWaitClickRepeatAction : ActionNode
{
    /// <summary>
    /// The code casts a non-null result to object[] and plays its first element as an animation
    /// state name.
    /// </summary>
    public delegate object ClickHandler(GameObject obj, PointerEventData data, GameObject interObj = null);

    protected string[] speakArr;
    protected Transform charTran;
    protected float rotateSpeed;
    protected float intervalTime;
    protected ClickHandler clickHandler;
    protected ParallelAndNode rootNode;
    protected SequenceNode clickNode;
    /// <summary>
    /// The click callback raises this flag, and it is cleared once the click sequence succeeds.
    /// While it is raised, further clicks are ignored.
    /// </summary>
    protected bool clickChar;
    protected Animator charAnimator;
    /// <summary>
    /// Holds the last non-null value returned by clickHandler. A null result leaves the previous
    /// value in place.
    /// </summary>
    protected object clickArgs;

    public CharWaitClickRepeatAction(MyBehaviorTree behaviorTree, Transform charTran, string[] speakArr, float rotateSpeed, float intervalTime)
        : base(behaviorTree, null, null)
    {
        this.charTran = charTran;
        charAnimator = charTran.GetComponent<Animator>();
        this.speakArr = speakArr;
        this.rotateSpeed = rotateSpeed;
        this.intervalTime = intervalTime;
        // Init is virtual, so a subclass override runs here, before the subclass constructor body.
        Init();
    }

    public void SetClickHandler(ClickHandler handler)
    {
        clickHandler = handler;
    }

    /// <summary>
    /// Finds the yaw that would face lookatPos: it turns the transform with LookAt, reads the Euler
    /// angles, restores the old rotation, and keeps the current pitch and roll. The time is the raw
    /// yaw difference over rotateSpeed, with no wrap-around, so yaws of 350 and 10 give 340 / 180,
    /// about 1.89 seconds.
    /// </summary>
    private void GetClickRotateInfo(Vector3 lookatPos, out Vector3 eulerAngles, out float rotateTime)
    {
        // 记录旋转
        Quaternion tranRotation = charTran.rotation;

        // 计算角色旋转方向
        charTran.LookAt(lookatPos);
        eulerAngles = charTran.eulerAngles;

        // 恢复旋转
        charTran.rotation = tranRotation;
        eulerAngles.x = charTran.eulerAngles.x;
        eulerAngles.z = charTran.eulerAngles.z;
        rotateTime = Mathf.Abs(charTran.eulerAngles.y - eulerAngles.y) / rotateSpeed;
    }

    protected void InitClickNode()
    {
        clickNode = new SequenceNode(bTree, string.Empty);

        // 播放点击动画
        ActionNode animAct = new ActionNode(bTree, null, null);
        // Does nothing until a click handler has returned arguments at least once.
        animAct.SetStartHandler((node, args) =>
        {
            if (clickArgs != null)
            {
                object[] argArr = (object[])clickArgs;
                string animName = (string)argArr[0];
                charAnimator.Play(animName);
                AnimationClip clipInfo = Utility.GetAnimatorClip(charAnimator, animName);
                // The crossfade back to the idle state starts at 90% of the clip's length and
                // lasts the remaining 10%. A 2 second clip fades at 1.8 seconds over 0.2 seconds.
                LeanTween.delayedCall(clipInfo.length - clipInfo.length * 0.1f, () =>
                {
                    charAnimator.CrossFade(DaTouErZiAnim.DaiJiZhaYan, clipInfo.length * 0.1f);
                });
            }
        });
        animAct.SetResetHandler((node, args) =>
        {
            // When this node's own actionArgs are set, clears the bool parameter named by their
            // second element.
            if (animAct.actionArgs != null)
            {
                object[] argArr = (object[])animAct.actionArgs;
                charAnimator.SetBool((string)argArr[1], false);
            }
        });
        clickNode.AddNode(animAct);

        // 角色朝向摄像机旋转
        {
            // Setting the camera position to the character's height keeps the turn horizontal.
            Vector3 moveForword = Camera.main.transform.position;
            moveForword.y = charTran.position.y;
            moveForword = (moveForword - charTran.position).normalized;
            float rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;

            ForwardAction forwardAction = new ForwardAction(bTree, charTran, moveForword, rotateTime);
            // Recomputes direction and duration when the step starts, because the camera and the
            // character may have moved since the node was built.
            forwardAction.SetStartHandler((node, args) =>
            {
                moveForword = Camera.main.transform.position;
                moveForword.y = charTran.position.y;
                moveForword = (moveForword - charTran.position).normalized;
                rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;
                forwardAction.forward = moveForword;
                forwardAction.time = rotateTime;
            });
            clickNode.AddNode(forwardAction);
        }

        ActionNode speakAct = new ActionNode(bTree, null, null);
        clickNode.AddNode(speakAct);

        // 等待点击动画结束
        ActionNode waitAnimAct = new ActionNode(bTree, (node, args) =>
        {
            // Stays Running while layer 0 of the animator is still in the clicked animation's
            // state. With no click arguments, or once that state has been left, the step succeeds.
            if (clickArgs != null)
            {
                object[] argArr = (object[])clickArgs;
                AnimatorStateInfo info = charAnimator.GetCurrentAnimatorStateInfo(0);
                string stateName = (string)argArr[0];
                if (info.IsName(stateName))
                {
                    return BTreeState.Running;
                }
            }
            return BTreeState.Success;
        }, null);
        clickNode.AddNode(waitAnimAct);
    }

    protected virtual void Init()
    {
        InitClickNode();

        // The wait timer and the click sequence run side by side under this parallel root.
        rootNode = new ParallelAndNode(bTree, string.Empty);
        WaitTimeAction timeAction = new WaitTimeAction(bTree, intervalTime);
        rootNode.AddNode(timeAction);

        SequenceNode clickSeqNode = new SequenceNode(bTree, string.Empty);
        ActionNode registerAct = new ActionNode(bTree, null, null);
        registerAct.SetStartHandler((node, args) =>
        {
            EventInterface eventInter = charTran.GetComponent<EventInterface>();
            // A click while a reaction is pending is ignored. Otherwise the handler's result is
            // stored, the click sequence is rewound and the flag is raised for checkAction.
            eventInter.SetClickHandler((obj, data, interObj) =>
            {
                if (!clickChar)
                {
                    if (clickHandler != null)
                    {
                        object result = clickHandler(obj, data, interObj);
                        if (result != null)
                        {
                            clickArgs = result;
                        }
                    }
                    // Rewinding here makes every accepted click replay the reaction from its first
                    // step.
                    clickNode.Reset();
                    clickChar = true;
                }
            });
        });
        clickSeqNode.AddNode(registerAct);

        // While a click is pending, ticks the reaction and reports Running. When the reaction
        // succeeds, the timer restarts and the flag drops, which gives the player another full
        // intervalTime. With no click pending, the step succeeds.
        ActionNode checkAction = new ActionNode(bTree, (node, args) =>
        {
            if (clickChar)
            {
                BTreeState state = clickNode.Update();
                if (state == BTreeState.Success)
                {
                    timeAction.Reset();
                    clickChar = false;
                }
                return BTreeState.Running;
            }
            return BTreeState.Success;
        }, null);
        clickSeqNode.AddNode(checkAction);

        // Resets checkAction every time it runs and returns the timer's state. This step finishes
        // only once the interval elapses without a click restarting it.
        ActionNode timeCheckAct = new ActionNode(bTree, (node, args) =>
        {
            checkAction.Reset();
            return timeAction.curState;
        }, null);
        clickSeqNode.AddNode(timeCheckAct);

        ActionNode unregisterAct = new ActionNode(bTree, null, null);
        // Removes the click callback when this step ends, which happens after the timer has
        // expired.
        unregisterAct.SetEndHandler((node, args) =>
        {
            EventInterface eventInter = charTran.GetComponent<EventInterface>();
            eventInter.SetClickHandler((EventInterface.EventHandler)null);
        });
        clickSeqNode.AddNode(unregisterAct);

        rootNode.AddNode(clickSeqNode);
    }

    /// <summary>
    /// Rewinds both composites and drops any pending click. clickArgs is kept.
    /// </summary>
    protected override void OnReset()
    {
        rootNode.Reset();
        clickNode.Reset();
        clickChar = false;
    }

    protected override BTreeState OnUpdate()
    {
        return rootNode.Update();
    }
}

/// <summary>
/// Variant whose root also turns the character toward the camera each time the camera comes to
/// rest, alongside the click handling.
/// </summary>
public class CharWaitClickRepeatAction2 : CharWaitClickRepeatAction
{
    protected SequenceNode rotateNode;
    /// <summary>
    /// True while the turn toward the camera is running, and cleared when that turn succeeds.
    /// </summary>
    protected bool rotateChar;

    public CharWaitClickRepeatAction2(MyBehaviorTree behaviorTree, Transform charTran, string[] speakArr, float rotateSpeed, float intervalTime)
        : base(behaviorTree, charTran, speakArr, rotateSpeed, intervalTime)
    {
    }

    /// <summary>
    /// Builds a one-step sequence that turns the character to face the camera. Its direction and
    /// time are recomputed whenever the step starts.
    /// </summary>
    protected void InitRotateNode()
    {
        rotateNode = new SequenceNode(bTree, string.Empty);

        Vector3 moveForword = Camera.main.transform.position;
        moveForword.y = charTran.position.y;
        moveForword = (moveForword - charTran.position).normalized;
        float rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;

        ForwardAction forwardAction = new ForwardAction(bTree, charTran, moveForword, rotateTime);
        forwardAction.SetStartHandler((node, args) =>
        {
            moveForword = Camera.main.transform.position;
            moveForword.y = charTran.position.y;
            moveForword = (moveForword - charTran.position).normalized;
            rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;
            forwardAction.forward = moveForword;
            forwardAction.time = rotateTime;
        });
        rotateNode.AddNode(forwardAction);
    }

    protected override void OnReset()
    {
        base.OnReset();
        rotateChar = false;
    }

    /// <summary>
    /// Runs from the base constructor, and builds rotateNode before the root whose checks tick it.
    /// </summary>
    protected override void Init()
    {
        InitClickNode();
        InitRotateNode();

        rootNode = new ParallelAndNode(bTree, string.Empty);
        WaitTimeAction timeAction = new WaitTimeAction(bTree, intervalTime);
        rootNode.AddNode(timeAction);

        SequenceNode clickSeqNode = new SequenceNode(bTree, string.Empty);
        ActionNode registerAct = new ActionNode(bTree, null, null);
        registerAct.SetStartHandler((node, args) =>
        {
            EventInterface eventInter = charTran.GetComponent<EventInterface>();
            eventInter.SetClickHandler((obj, data, interObj) =>
            {
                if (!clickChar)
                {
                    if (clickHandler != null)
                    {
                        object result = clickHandler(obj, data, interObj);
                        if (result != null)
                        {
                            clickArgs = result;
                        }
                    }
                    clickNode.Reset();
                    clickChar = true;
                }
            });
        });
        clickSeqNode.AddNode(registerAct);

        ActionNode checkClick = new ActionNode(bTree, (node, args) =>
        {
            if (clickChar)
            {
                BTreeState state = clickNode.Update();
                if (state == BTreeState.Success)
                {
                    timeAction.Reset();
                    clickChar = false;
                }
                // Returns the reaction's own state rather than always Running.
                return state;
            }
            return BTreeState.Success;
        }, null);
        clickSeqNode.AddNode(checkClick);

        // 摄像机停止移动后朝向摄像机
        ActionNode checkRotate = new ActionNode(bTree, (node, args) =>
        {
            // A new turn starts whenever none is in progress and the camera is not moving. So
            // while the camera stays still, the character keeps re-aiming at it.
            if (!rotateChar && !HomeSceneCamera.Instance.IsMoving())
            {
                rotateChar = true;
                rotateNode.Reset();
            }
            if (rotateChar)
            {
                BTreeState state = rotateNode.Update();
                if (state == BTreeState.Success)
                {
                    rotateChar = false;
                }
                return state;
            }
            return BTreeState.Success;
        }, null);
        clickSeqNode.AddNode(checkRotate);

        ActionNode timeCheckAct = new ActionNode(bTree, (node, args) =>
        {
            // Resets both checks each time it runs and reports the timer's state.
            checkClick.Reset();
            checkRotate.Reset();
            return timeAction.curState;
        }, null);
        clickSeqNode.AddNode(timeCheckAct);

        ActionNode unregisterAct = new ActionNode(bTree, null, null);
        unregisterAct.SetEndHandler((node, args) =>
        {
            EventInterface eventInter = charTran.GetComponent<EventInterface>();
            eventInter.SetClickHandler((EventInterface.EventHandler)null);
        });
        clickSeqNode.AddNode(unregisterAct);

        rootNode.AddNode(clickSeqNode);
    }
}
