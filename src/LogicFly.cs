/*
 * Builds behavior trees that move a single fly Transform. Two action nodes supply the movement:
 * RandomMoveForwordAction wanders along a random four-point path inside a Bounds.
 * RandomCutleryFlyAction flies toward a randomly chosen Transform whose flag in a shared
 * dictionary is true; this file only reads that dictionary. CreateFlyTaskForCollect chains
 * wandering, a small jitter, a flight to a flagged target and a timed hover. It resets the whole
 * tree when the hover ends, when the target's flag clears, or when the fly is clicked or dragged.
 * CreateFlyTaskForPlace flies along a spline, pauses, shows a UI object for a fixed time, then
 * flies straight to a target point.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CangYin
/// </summary>
public static class LogicFly
{
    // 逻辑 苍蝇飞舞 任务 用这个飞行 
    public class RandomMoveForwordAction : ActionNode
    {
        private Transform moveTran;
        private Bounds moveBox;
        private float moveSpeed;
        /// <summary>
        /// Created in each OnStart and dropped in OnReset, so every run of this node follows a new
        /// random path; it is null before the first start.
        /// </summary>
        private MoveForwardAction moveForwordAct;

        /// <summary>
        /// The base gets null handlers, and the path is not drawn here but when the node starts, so
        /// the fly's position at that moment becomes the path's first point.
        /// </summary>
        public RandomMoveForwordAction(MyBehaviorTree behaviorTree, Transform moveTran, Bounds moveBox, float speed) : base(behaviorTree, null, null)
        {
            this.moveTran = moveTran;
            this.moveBox = moveBox;
            this.moveSpeed = speed;
        }

        /* 运动轨迹[current][go][moveTar][moveTar2]  */
        private void GetMovePathTime(out Vector3[] moveArr)
        {
            // Path layout: [0] the current position, [1] a bend point, and [2] and [3] two
            // independent random points inside moveBox. The float overload of Random.Range picks
            // each axis between min and max.
            moveArr = new Vector3[4];
            moveArr[0] = moveTran.position;
            moveArr[2] = new Vector3(Random.Range(moveBox.min.x, moveBox.max.x), Random.Range(moveBox.min.y, moveBox.max.y), Random.Range(moveBox.min.z, moveBox.max.z));
            moveArr[3] = new Vector3(Random.Range(moveBox.min.x, moveBox.max.x), Random.Range(moveBox.min.y, moveBox.max.y), Random.Range(moveBox.min.z, moveBox.max.z));
            // The bend point is Vector3.Slerp from the current position toward [2] with t =
            // rotateTime (0.3), treating both positions as vectors from the world origin. It is
            // computed last because it needs [2].
            moveArr[1] = Vector3.Slerp(moveArr[0], moveArr[2], LogicFly.rotateTime);
        }

        protected override void OnStart()
        {
            Vector3[] moveArr;
            GetMovePathTime(out moveArr);
            // Movement is handed entirely to MoveForwardAction, which is given a speed rather than
            // a duration.
            moveForwordAct = new MoveForwardAction(bTree, moveTran, moveArr, moveSpeed);
        }

        protected override void OnReset()
        {
            if (moveForwordAct != null)
            {
                // The inner action is reset before it is dropped, and the next OnStart builds a
                // new one.
                moveForwordAct.Reset();
            }
            moveForwordAct = null;
        }

        protected override BTreeState OnUpdate()
        {
            if (moveForwordAct != null)
            {
                // Returns the inner action's state unchanged, so this node finishes when the path
                // does.
                return moveForwordAct.Update();
            }
            // With no inner action the node reports Running rather than failing.
            return BTreeState.Running;
        }
    }

    // 逻辑 苍蝇飞舞 任务 用这个飞行 有目标器皿的
    public class RandomCutleryFlyAction : ActionNode
    {
        private Transform flyTran;
        /// <summary>
        /// Candidate targets; only entries whose value is true are eligible. The dictionary is read
        /// both when a target is chosen and again on every update.
        /// </summary>
        private Dictionary<Transform, bool> flyTargetDict;
        private float speed;
        private MoveAction moveAction;
        /// <summary>
        /// The target chosen at the last start, or null when none was eligible or the ray missed.
        /// flyBreaker in CreateFlyTaskForCollect reads it.
        /// </summary>
        public Transform flyTargetTran;
        /// <summary>
        /// Set when the flight ends without a valid target or when the target's flag turns false
        /// mid-flight; only OnReset clears it.
        /// </summary>
        public bool flyBreak;
        private Animator flyAnimator;

        public RandomCutleryFlyAction(MyBehaviorTree behaviorTree, Transform flyTran, float speed, Dictionary<Transform, bool> flyTargetDict) : base(behaviorTree, null, null)
        {
            this.flyTran = flyTran;
            // Looked up once here; the flight's start and end handlers play animation states on
            // it.
            this.flyAnimator = flyTran.GetComponentInChildren<Animator>();
            this.speed = speed;
            this.flyTargetDict = flyTargetDict;
        }

        /// <summary>
        /// Returns the chosen target or null, together with a two-point path and its duration. Both
        /// points start at the current position and moveTime starts at 0, so a null result leaves a
        /// zero-length, zero-time path.
        /// </summary>
        private Transform GetMovePathTime(out Vector3[] moveArr,out float moveTime)
        {
            moveArr = new Vector3[2];
            moveArr[0] = flyTran.position;
            moveArr[1] = flyTran.position;
            moveTime = 0;
            /* 获取 目标Tran */
            List<Transform> tempList = new List<Transform>(flyTargetDict.Count);
            foreach (var item in flyTargetDict)
            {
                if (item.Value)
                {
                    tempList.Add(item.Key);
                }
            }
            Transform moveTargetTran = null;
            if (tempList.Count > 0)
            {
                // The int overload of Random.Range excludes its upper bound, so the index stays
                // within 0..Count-1.
                moveTargetTran = tempList[Random.Range(0, tempList.Count)];
                /* 射线 */
                RaycastHit hitInfo;
                Ray ray = new Ray();
                ray.origin = flyTran.position;
                ray.direction = moveTargetTran.position - flyTran.position;
                // The end point is where the ray toward the target first hits a ClearUpLayerMask
                // collider within the main camera's far clip distance, not the target's own
                // position. A miss discards the target.
                if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask))
                {
                    moveArr[1] = hitInfo.point;
                    /* 时间 */
                    float a = Vector3.Distance(moveArr[0], moveArr[1]);
                    // Duration comes from a constant speed: a hit 3 units away at speed 2 gives
                    // 1.5 seconds.
                    moveTime = a / speed;
                }
                else
                {
                    moveTargetTran = null;
                }
            }
            return moveTargetTran;
        }

        protected override void OnStart()
        {
            Vector3[] moveArr;
            float moveTime;
            flyTargetTran = GetMovePathTime(out moveArr,out moveTime);
            // With no target, no MoveAction is created; OnUpdate then sees the null target and
            // ends at once.
            if (flyTargetTran != null)
            {
                // Linear easing keeps the speed constant over the computed time.
                moveAction = new MoveAction(bTree, flyTran, moveArr, moveTime, null, LeanTweenType.linear);
                moveAction.SetStartHandler((node, args) =>
                {
                    flyAnimator.Play(CangYinAnim.Fly_ID);
                }, null);
                moveAction.SetEndHandler((node, args) =>
                {
                    flyAnimator.Play(CangYinAnim.Empty_ID);
                }, null);
            }
        }

        protected override void OnReset()
        {
            moveAction = null;
            flyTargetTran = null;
            flyBreak = false;
        }

        protected override BTreeState OnUpdate()
        {
            if (flyTargetTran != null)
            {
                // The flag is rechecked every frame. If it turns false mid-flight, the flight is
                // abandoned and Success is returned with flyBreak set.
                if (flyTargetDict[flyTargetTran])
                {
                    return moveAction.Update();
                }
                else
                {
                    flyBreak = true;
                    return BTreeState.Success;
                }
            }
            else
            {
                // No target: finish immediately, with flyBreak set so later nodes can react.
                flyBreak = true;
                return BTreeState.Success;
            }
        }
    }

    public const string FlyCutleryState_Key = "FlyCutleryState_Key";
    public const string FlyEndForCollect_Key = "FlyEndForCollect_Key";
    public const float flyTime = 1.0f;
    /// <summary>
    /// Duration of the spline flight and of the UI object's display in CreateFlyTaskForPlace.
    /// </summary>
    public const float flyTimeForPlace = 1.5f;
    /// <summary>
    /// Duration of the jitter tween that comes before the flight to a target.
    /// </summary>
    public const float shakeTime = 0.5f;
    /// <summary>
    /// Length of the hover, in seconds, after a target is reached.
    /// </summary>
    public const float waitTime = 3.0f;
    /// <summary>
    /// Serves both as the Slerp fraction for the bend point and as the duration, and the pause, in
    /// seconds, of each hover turn.
    /// </summary>
    public const float rotateTime = 0.3f;
    /// <summary>
    /// Inside both Create methods, the speed parameter hides this constant.
    /// </summary>
    public const float speed = 2f;

    /* 多个 苍蝇飞舞 任务 */
    public static MyBehaviorTree CreateFlyTaskForCollect(Transform flyTran, Bounds flyBox, float speed, Dictionary<Transform, bool> flyTargetDict)
    {
        // The tree is a sequence of two phases. Phase one wanders for at least a second until some
        // target is flagged. Phase two jitters, flies to a flagged target, hovers for waitTime,
        // then resets the tree so the cycle starts over.
        MyBehaviorTree bTree = new MyBehaviorTree("fly");

        SequenceNode root = new SequenceNode(bTree, string.Empty);
        {
            ParallelAndNode timeFly_ParallelAndNode = new ParallelAndNode(bTree, "苍蝇飞舞指定时间");
            {
                ActionNode startFly_Action = new ActionNode(bTree, null, null);
                startFly_Action.SetStartHandler((node, args) =>
                {
                    // The check keeps restarts of this phase from stacking a second copy of the
                    // non-looping sound.
                    if (!EffectSound.IsPlaying(SoundName.taskscrub_cangyin))
                    {
                        EffectSound.PlaySound(SoundName.taskscrub_cangyin, false);
                    }
                }, null);
                timeFly_ParallelAndNode.AddNode(startFly_Action);

                // One-second minimum wander; checkTimeFly_Action reads this node's curState.
                WaitTimeAction waitAction = new WaitTimeAction(bTree, 1.0f);
                timeFly_ParallelAndNode.AddNode(waitAction);

                SequenceNode firstFlyLoop_SequenceNode = new SequenceNode(bTree);
                RandomMoveForwordAction flyAction = new RandomMoveForwordAction(bTree, flyTran, flyBox, speed);
                flyAction.SetStartHandler((node, args) =>
                {
                    // The Animator is looked up again on every start of the wander.
                    Animator flyAnimator = flyTran.gameObject.GetComponentInChildren<Animator>();
                    flyAnimator.Play(CangYinAnim.Fly_ID);
                }, null);
                flyAction.SetEndHandler((node, args) =>
                {
                }, null);
                firstFlyLoop_SequenceNode.AddNode(flyAction);
                ActionNode checkTimeFly_Action = new ActionNode(bTree, (node, args) =>
                {
                    // Until the one-second wait has succeeded, this check resets flyAction and
                    // keeps running instead of finishing. After that, it finishes only when at
                    // least one item is still flagged true.
                    if (waitAction.curState != BTreeState.Success)
                    {
                        flyAction.Reset();
                        return BTreeState.Running;
                    }
                    bool hasTrueValue = false;
                    foreach (var item in flyTargetDict)
                    {
                        if (item.Value)
                        {
                            hasTrueValue = true;
                            break;
                        }
                    }
                    if (!hasTrueValue)
                    {
                        // With no flagged target, the whole first phase is reset, restarting the
                        // sound check, the one-second wait and the wander, rather than moving on
                        // to a flight with nothing to aim at.
                        timeFly_ParallelAndNode.Reset();
                        return BTreeState.Running;
                    }
                    return BTreeState.Success;
                });
                firstFlyLoop_SequenceNode.AddNode(checkTimeFly_Action);
                timeFly_ParallelAndNode.AddNode(firstFlyLoop_SequenceNode);
            }
            root.AddNode(timeFly_ParallelAndNode);

            SequenceNode flyToPos_SequenceNode = new SequenceNode(bTree, "苍蝇飞到指定位置等待固定时间");
            {
                ActionNode flyToCeil_Action = new ActionNode(bTree, (node, args) =>
                {
                    // Succeeds once the flag is true. The start handler below sets node.actionArgs
                    // to false and the tween's completion sets it to true.
                    if ((bool)args)
                    {
                        return BTreeState.Success;
                    }
                    return BTreeState.Running;
                });
                flyToCeil_Action.SetStartHandler((node, args) =>
                {
                    node.actionArgs = false;
                    Vector3 ceilTarget = flyTran.position;
                    // Each axis gets an offset of 0 to 0.1, never negative, bounced in over
                    // shakeTime (0.5 s).
                    ceilTarget.x += Random.Range(0, 0.1f);
                    ceilTarget.y += Random.Range(0, 0.1f);
                    ceilTarget.z += Random.Range(0, 0.1f);
                    LeanTween.move(flyTran.gameObject, ceilTarget, LogicFly.shakeTime).setOnComplete(() =>
                     {
                         node.actionArgs = true;
                     }).setEase(LeanTweenType.easeOutBounce);
                }, null);
                flyToPos_SequenceNode.AddNode(flyToCeil_Action);

                // Uses the speed parameter, not the constant.
                RandomCutleryFlyAction flyCutleryAction = new RandomCutleryFlyAction(bTree, flyTran, speed, flyTargetDict);
                flyToPos_SequenceNode.AddNode(flyCutleryAction);

                ActionNode stopAnimator = new ActionNode(bTree, null, null);
                stopAnimator.SetStartHandler((node, args) =>
                {
                    EffectSound.StopSound(SoundName.taskscrub_cangyin);
                    Animator flyAnimator = flyTran.gameObject.GetComponentInChildren<Animator>();
                    // This state is played by the string name, unlike the IDs used by the other
                    // handlers.
                    flyAnimator.Play("empty");
                }, null);
                flyToPos_SequenceNode.AddNode(stopAnimator);

                ParallelAndNode randomRotate_Parallel = new ParallelAndNode(bTree, string.Empty);
                {
                    WaitTimeAction waitAction = new WaitTimeAction(bTree, waitTime);
                    randomRotate_Parallel.AddNode(waitAction);

                    ActionNode randomRotate_Action = new ActionNode(bTree, (node, args) =>
                    {
                        // The three siblings of the wait each return Success once the hover wait
                        // has succeeded.
                        if (waitAction.curState == BTreeState.Success)
                        {
                            return BTreeState.Success;
                        }
                        // startArgs holds the running rotate tween and doubles as a busy flag, so
                        // a new turn starts only when it is null. Completion waits a further
                        // rotateTime before clearing it, so with 0.3 a turn of up to ±40° about
                        // local y starts roughly every 0.6 seconds.
                        if (node.startArgs == null)
                        {
                            Vector3 rotatTarget = flyTran.localEulerAngles;
                            rotatTarget.y += Random.Range(-40f, 40f);
                            node.startArgs = LeanTween.rotate(flyTran.gameObject, rotatTarget, rotateTime).setOnComplete(() =>
                            {
                                LeanTween.delayedCall(rotateTime, () =>
                                {
                                    node.startArgs = null;
                                });
                            });
                        }
                        return BTreeState.Running;
                    });
                    randomRotate_Parallel.AddNode(randomRotate_Action);

                    ActionNode lifeTime_Action = new ActionNode(bTree, (node, args) =>
                    {
                        if (waitAction.curState == BTreeState.Success)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    lifeTime_Action.SetStartHandler((node, args) =>
                    {
                        // While hovering, a click or a drag on the fly resets the whole tree.
                        EventInterface inter = flyTran.GetComponentInChildren<EventInterface>();
                        if (inter != null)
                        {
                            inter.SetClickHandler((go, data, interGo) =>
                            {
                                inter.SetClickHandler(null);
                                bTree.Reset();
                            });
                            inter.SetDragHandler((go, data, interGo) =>
                            {
                                inter.SetClickHandler(null);
                                bTree.Reset();
                            }, null, null);
                        }
                    }, null);
                    // The handlers are removed when the hover ends, so later input no longer
                    // resets the tree.
                    lifeTime_Action.SetEndHandler((node, args) =>
                     {
                         EventInterface inter = flyTran.GetComponentInChildren<EventInterface>();
                         if (inter != null)
                         {
                             inter.SetClickHandler(null);
                             inter.SetDragHandler(null, null, null);
                         }
                     }, null);
                    randomRotate_Parallel.AddNode(lifeTime_Action);

                    ActionNode flyBreaker = new ActionNode(bTree, (node, args) =>
                    {
                        if (waitAction.curState == BTreeState.Success)
                        {
                            return BTreeState.Success;
                        }
                        // The lookup runs only when flyBreak is false, which after
                        // RandomCutleryFlyAction.OnUpdate means flyTargetTran is non-null. A
                        // break, or the target losing its flag during the hover, resets the whole
                        // tree.
                        if (flyCutleryAction.flyBreak || flyTargetDict[flyCutleryAction.flyTargetTran] == false)
                        {
                            bTree.Reset();
                        }
                        return BTreeState.Running;
                    });
                    randomRotate_Parallel.AddNode(flyBreaker);
                }
                flyToPos_SequenceNode.AddNode(randomRotate_Parallel);

                ActionNode resetTree = new ActionNode(bTree, null, null);
                // Resetting when this last node ends starts the cycle over.
                resetTree.SetEndHandler((node, args) =>
                {
                    bTree.Reset();
                }, null);
                flyToPos_SequenceNode.AddNode(resetTree);
            }
            root.AddNode(flyToPos_SequenceNode);
        }
        bTree.SetRootNode(root);

        // Stops the fly sound when the tree completes, whatever the final state.
        bTree.AddCompleteHandler((btree, state) =>
        {
            EffectSound.StopSound(SoundName.taskscrub_cangyin);
        });
        return bTree;
    }

    /* 多个 苍蝇飞舞 任务 */
    public static MyBehaviorTree CreateFlyTaskForPlace(Transform flyTran, SplineInfo flyMoveInfo, float speed, Vector3[] targetPos, Transform uiFlyTran)
    {
        // The tree runs a spline flight that ends facing the camera, then a one-second pause, a
        // fixed-length UI display, and a straight flight to targetPos[1], the only element of
        // targetPos it reads.
        MyBehaviorTree bTree = new MyBehaviorTree("fly");
        SequenceNode rootNode = new SequenceNode(bTree);
        Vector3[] moveArr = flyMoveInfo.GetPathArr();
        // Each path point looks at its successor: for points P0..P3 the look-at array is P1..P3,
        // one element shorter, so the path needs at least one point.
        Vector3[] lookAtArr = new Vector3[moveArr.Length - 1];
        for (int i = 0; i < lookAtArr.Length; i++)
        {
            lookAtArr[i] = moveArr[i + 1];
        }
        MoveLookatAction firstFly = new MoveLookatAction(bTree, flyTran, moveArr, LogicFly.flyTimeForPlace, lookAtArr, LogicFly.flyTimeForPlace);
        firstFly.SetStartHandler((node, args) =>
        {
            flyTran.gameObject.SetActive(true);
            Animator flyAnimator = flyTran.gameObject.GetComponentInChildren<Animator>();
            flyAnimator.Play(CangYinAnim.Fly_ID);
            // The sound loops during the spline flight and is stopped when the flight ends.
            EffectSound.PlaySound(SoundName.taskscrub_cangyin, true);
        }, null);
        firstFly.SetEndHandler((node, args) =>
        {
            Animator flyAnimator = flyTran.gameObject.GetComponentInChildren<Animator>();
            flyAnimator.Play(CangYinAnim.Empty_ID);
            EffectSound.StopSound(SoundName.taskscrub_cangyin);
            // After arriving, the fly turns to face the main camera.
            flyTran.forward = Camera.main.transform.position - flyTran.position;
        });
        rootNode.AddNode(firstFly);

        SequenceNode flyAndRemoveLoop = new SequenceNode(bTree);
        // This local hides the waitTime constant.
        WaitTimeAction waitTime = new WaitTimeAction(bTree, 1.0f);
        flyAndRemoveLoop.AddNode(waitTime);
        ActionNode startHalfRemove = new ActionNode(bTree, (node, args) =>
        {
            if ((bool)args)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        startHalfRemove.SetStartHandler((node, args) =>
        {
            node.actionArgs = false;
            uiFlyTran.gameObject.SetActive(true);
            EffectSound.PlaySound(SoundName.taskscrub_cangyin01, false);
            // After flyTimeForPlace seconds, the UI object hides and the flag flips, letting
            // startHalfRemove succeed.
            LeanTween.delayedCall(LogicFly.flyTimeForPlace, () =>
            {
                uiFlyTran.gameObject.SetActive(false);
                node.actionArgs = true;
            });
        }, null);
        flyAndRemoveLoop.AddNode(startHalfRemove);

        // The start point is taken from the position at construction; the start handler replaces
        // it because the fly will have moved by then.
        Vector3[] arr = new Vector3[2]{flyTran.position , targetPos[1] };
        float d = Vector3.Distance(arr[0], arr[1]);
        float time = d / speed;
        MoveAction moveAction = new MoveAction(bTree, flyTran, arr, time, null, LeanTweenType.linear);
        moveAction.SetStartHandler((node, args) =>
        {
            // Recomputed at start: the path begins at the current position and time = distance /
            // speed, so 4 units at speed 2 gives 2 seconds. The lambda writes the outer d, and the
            // fly turns toward the flight direction.
            moveAction.moveArr[0] = flyTran.position;
            Vector3 g1 = (moveAction.moveArr[1]- moveAction.moveArr[0]);
            d = Vector3.Distance(moveAction.moveArr[0], moveAction.moveArr[1]);
            moveAction.time = d/speed;
            flyTran.forward = g1;
            EffectSound.PlaySound(SoundName.taskscrub_cangyin, false);
            Animator flyAnimator = flyTran.gameObject.GetComponentInChildren<Animator>();
            flyAnimator.Play(CangYinAnim.Fly_ID);
        }, null);
        moveAction.SetEndHandler((node, args) =>
        {
            EffectSound.StopSound(SoundName.taskscrub_cangyin);
            Animator flyAnimator = flyTran.gameObject.GetComponentInChildren<Animator>();
            flyAnimator.Play(CangYinAnim.Empty_ID);
        });
        flyAndRemoveLoop.AddNode(moveAction);

        rootNode.AddNode(flyAndRemoveLoop);

        bTree.SetRootNode(rootNode);
        return bTree;
    }
}
