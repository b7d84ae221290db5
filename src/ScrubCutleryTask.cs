/*
 * Builds and returns the behavior tree that drives the cutlery task from start to finish.
 * CreateScrubCutleryTask switches the view, loads the task-info prefab and places the character,
 * then asks CreateInternalTask for the tree and adds music and particle handlers. The tree's root
 * sequence runs these stages in order: collecting the plate while a flying object runs its own
 * subtree, the scrub stage, the place stage, the shelf open and close steps, a second fly subtree
 * and the closing effects. CreateMoveNodeForPlate and the three CreateSwitchAnimation methods
 * build reusable sub-branches for the camera, character and plate. Stages hand data to each other
 * through the tree blackboard and the ScrubCutleryTaskInfo singleton. Several stages load a logic
 * prefab and then poll its Instance.handleSuccess until it reports done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using UnityEngine.UI;
using UnityEngine.Rendering;

/// <summary>
/// 任务二：洗碗筷
/// </summary>
public static class ScrubCutleryTask
{
    /// <summary>
    /// 创建洗碗筷任务
    /// </summary>
    public static MyBehaviorTree CreateScrubCutleryTask()
    {
        //前视
        CameraViewInfo newCameraSwitch = GameObject.Find("CaXi/ZhengLiCanJu1").
            GetComponent<CameraViewInfo>();
        // The root's first node repeats this same view switch when the tree starts, so the view is
        // set both when the tree is built and when it first runs.
        CameraViewInfo.SwitchSceneView(newCameraSwitch);
        // Touch input is masked off here and stays off until switchCanjuAct2 enables the
        // interaction layer mask for the shelf click.
        Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
        //创建任务信息的对象
        string taskInfoName = "ScrubCutleryTaskInfo";
        string taskInfoNameWithPath = "Task/ScrubCutlery/" + taskInfoName;
        GameObject pathInst = null;
        LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { taskInfoNameWithPath },
            new Type[] { typeof(GameObject) },
            (UnityEngine.Object[] resObjArr) =>
            {
                GameObject resObj = resObjArr[0] as GameObject;
                pathInst = GameObject.Instantiate(resObj) as GameObject;
            });
        // Renaming drops the "(Clone)" suffix that Instantiate appends, so the object carries the
        // bare asset name.
        pathInst.name = taskInfoName;
        //角色的初始位置
        Transform startTran = ScrubCutleryTaskInfo.Instance.characterInfo.collectPathInfo.pathTran[0].GetChild(0);
        // ScrubCutleryTaskInfo.Instance is read immediately after instantiation, so it must be
        // available once the prefab exists. The start pose is the first child of the first
        // collect-path transform. Position and rotation are copied in world space.
        Transform charTran = ScrubCutleryTaskInfo.Instance.characterInfo.charTran;
        charTran.position = startTran.position;
        charTran.eulerAngles = startTran.eulerAngles;
        // The tree is built only after the character is placed, so every node that reads the
        // character's transform later sees this starting pose.
        MyBehaviorTree bTree = CreateInternalTask(ScrubCutleryTaskInfo.Instance);
        bTree.AddStartHandler((MyBehaviorTree tree) =>
        {
            // The music is started with a true flag and is stopped only by the complete handler
            // below.
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        // The final state is ignored here, so the particle and music cleanup runs however the tree
        // ends. Clear runs before Stop so that particles still alive vanish at once instead of
        // fading out.
        bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) =>
        {
            ScrubCutleryTaskInfo.Instance.particleSystem.Clear();
            ScrubCutleryTaskInfo.Instance.particleSystem.Stop();
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }

    //碟子
    /// <summary>
    /// 为碟子创建移动的结点
    /// </summary>
    static ParentNode CreateMoveNodeForPlate(MyBehaviorTree bTree, Transform plateTran, 
        Vector3[] posArr, Vector3[] angleArr, Vector3[] scaleArr, float time)
    {
        // Returns a parallel node with three branches: a timer, a node that keeps the top camera
        // synced and swaps the plate's layer, and a move/rotate/scale group. All three get the
        // same time, so the syncing ends about when the plate arrives. posArr, angleArr and
        // scaleArr each need at least two entries. Entry 0 of each is replaced by the plate's live
        // value when the motion starts, so only entry 1 affects the result.
        ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
        //计时器
        WaitTimeAction timeAct = new WaitTimeAction(bTree, time);
        // The timer exists only so setActionNode can tell when the plate motion has had its full
        // duration.
        parallelNode.AddNode(timeAct);
        //碗筷的layer修改到TopCameraLayer层
        ActionNode setActionNode = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            // This node is polled every tick. It returns Running and resyncs the top camera to the
            // main camera until the timer reports Success, then succeeds itself. A missing
            // "TopCamera" child would throw here on every tick.
            if (timeAct.curState == BTreeState.Success)
            {
                return BTreeState.Success;
            }
            else
            {
                // 更新镜头参数，与主相机参数保持一致
                TopCamera.SyncTopCamerInfo(ScrubCutleryTaskInfo.Instance.transform.
                    Find("TopCamera").GetComponent<Camera>());
                return BTreeState.Running;
            }
        }
        );
        //碗筷的layer层需要修改到TopCamera层，然后顶部的相机才能看到
        //然后顶部相机还能遮住下方的相机
        setActionNode.SetStartHandler((ActionNode action, object args) =>
        {
            // The plate's current layer is saved in endArgs before it is overwritten. The end
            // handler's (int)args cast expects to get that saved layer back.
            action.endArgs = plateTran.gameObject.layer;
            // After the layer switch, the task info's own plate is reparented under the task
            // object. Every caller passes that same transform as plateTran, so the plate being
            // moved and the one being reparented are the same object.
            plateTran.gameObject.layer = LayerInfo.TopCameraLayer;
            //将碗筷的父对象设置给任务对象
            ScrubCutleryTaskInfo.Instance.plateTran.SetParent(ScrubCutleryTaskInfo.Instance.transform);
        });
        // When the sync ends, the plate returns to its saved layer and the top camera is left
        // enabled rather than switched off.
        setActionNode.SetEndHandler((ActionNode action, object args) =>
        {
            //碗筷的layer层需要还原到之前的层次
            plateTran.gameObject.layer = (int)args;
            //顶部相机参数的传递
            Camera topCamera = ScrubCutleryTaskInfo.Instance.transform.Find("TopCamera").GetComponent<Camera>();
            topCamera.enabled = true;
        });
        parallelNode.AddNode(setActionNode);
        SequenceNode seqNode = new SequenceNode(bTree, string.Empty);
        {
            ParallelAndNode pNodeForScrub = new ParallelAndNode(bTree, string.Empty);
            //move
            MoveAction moveAct = new MoveAction(bTree, plateTran, posArr, time);
            // moveArr[0] is overwritten when the node starts, not when the tree is built. The path
            // therefore begins wherever act1 has put the plate by then.
            moveAct.SetStartHandler((ActionNode node, object args) =>
            {
                moveAct.moveArr[0] = plateTran.position;
            });
            pNodeForScrub.AddNode(moveAct);
            //forword
            RotateAction forwordAct = new RotateAction(bTree, plateTran,
                angleArr[0], angleArr[1], time);
            // The start angle is likewise taken from the plate at run time. angleArr[0] is only
            // needed to satisfy the constructor.
            forwordAct.SetStartHandler((ActionNode node, object args) =>
            {
                forwordAct.startAngle = plateTran.eulerAngles;
            });
            pNodeForScrub.AddNode(forwordAct);
            //scale
            ScaleAction scaleAct = new ScaleAction(bTree, plateTran,
                scaleArr[0], scaleArr[1], time);
            // Both scales are set at start. The end local scale is derived from scaleArr[1], which
            // callers fill with a target lossyScale, against whatever parent the plate has at that
            // moment.
            scaleAct.SetStartHandler((ActionNode node, object args) =>
            {
                scaleAct.startLocalScale = plateTran.localScale;
                scaleAct.endLocalScale = ScaleAction.GetLocalEndScale(plateTran, scaleArr[1]);
            });
            pNodeForScrub.AddNode(scaleAct);
            // Move, rotate and scale run side by side inside a one-child sequence, all over the
            // same time.
            seqNode.AddNode(pNodeForScrub);
        }
        parallelNode.AddNode(seqNode);
        return parallelNode;
    }

    /// <summary>
    /// 根据相机列表获取镜头的路径点和朝向点
    /// </summary>
    public static void GetCameraSwitchInfo2(Camera[] camViewInfoArr, out Vector3[] camPathArr, out Vector3[] camLookAtArr)
    {
        // The two outputs always have the same length as the input, one entry per camera. An empty
        // array gives two empty arrays. A null entry throws at cam.transform.
        camPathArr = new Vector3[camViewInfoArr.Length];
        camLookAtArr = new Vector3[camViewInfoArr.Length];
        for (int i = 0; i < camViewInfoArr.Length; i++)
        {
            Camera cam = camViewInfoArr[i];
            camPathArr[i] = cam.transform.position;
            // The look-at point is 100 units along the camera's local forward axis, mapped through
            // the full transform including scale. For example, an unrotated, unscaled camera at
            // (0, 1, 0) gives (0, 1, 100).
            camLookAtArr[i] = cam.transform.TransformPoint(0, 0, 100);
        }
    }

    /// <summary>
    /// Animator state name played when the character turns toward a plate that is being moved.
    /// </summary>
    public const string Anim_DaiJiZhaYan = "daijizhayan";
    /// <summary>
    /// Animator bool parameter set to true when the shake-head clip starts.
    /// </summary>
    public const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";
    static ParentNode CreateSwitchAnimation1(MyBehaviorTree bTree, Vector3[] camPathArr, Vector3[] camLookAtArr,float[] fieldArr,
        float camTime, Node plateMoveNode,
        Vector3[] charPathArr, float charMoveTime, float charRotateTime)
    {
        // Returns a sequence in which the character branch (setup, walk, optional plate move,
        // final turn) runs completely before the camera branch (path move plus an optional
        // field-of-view tween). The charMoveTime argument sets the walk time. The final turn
        // always uses characterInfo.collectRotateTime.
        var charInfo = ScrubCutleryTaskInfo.Instance.characterInfo;
        var plateInfo = ScrubCutleryTaskInfo.Instance;
        SequenceNode child1 = new SequenceNode(bTree, string.Empty);
        SequenceNode child2 = new SequenceNode(bTree, string.Empty);
        //1.角色转过去躺下的动作
        ActionNode act1 = new ActionNode(bTree, null, null);
        // Setup happens at run time: the character is placed at the first path point and shown,
        // and the task info is activated. The plate is parented beside the character's own plate
        // and copies its local position, rotation and scale, so it appears in the character's
        // hands before the carrying animation plays from time 0.
        act1.SetStartHandler((ActionNode action, object args) =>
        {
            //角色的位置等数据初始化
            charInfo.charTran.position = charPathArr[0];
            charInfo.charTran.gameObject.SetActive(true);
            //碟子的位置等数据初始化
            plateInfo.gameObject.SetActive(true);
            plateInfo.plateTran.SetParent(charInfo.plateTran.parent);
            plateInfo.plateTran.localPosition = charInfo.plateTran.localPosition;
            plateInfo.plateTran.localEulerAngles = charInfo.plateTran.localEulerAngles;
            plateInfo.plateTran.localScale = charInfo.plateTran.localScale;
            Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
            anim.Play(DaTouErZiAnim.DuanTuoPan, -1, 0);
        });
        child2.AddNode(act1);
        // charPathArr needs at least two points, or these array sizes go negative and the
        // allocation throws. With N points the walk uses points 0..N-3 as positions and 1..N-2 as
        // look targets, so the character always faces the next point. For example, with 5 points
        // it walks p0, p1, p2 while facing p1, p2, p3.
        Vector3[] tempPosArr1 = new Vector3[charPathArr.Length - 2];
        for (int i = 0; i < tempPosArr1.Length; i++)
        {
            tempPosArr1[i] = charPathArr[i];
        }
        Vector3[] tempPosArr2 = new Vector3[charPathArr.Length - 2];
        for (int i = 0; i < tempPosArr2.Length; i++)
        {
            tempPosArr2[i] = charPathArr[i + 1];
        }
        //2.角色移动到碟子处
        MoveLookatAction moveAct2 = new MoveLookatAction(bTree, charInfo.charTran, tempPosArr1, charMoveTime,
            tempPosArr2, charMoveTime);
        // Footsteps play with a true flag from the start of the walk and are stopped by the end
        // handler, so they last exactly as long as the walk.
        moveAct2.SetStartHandler((ActionNode node, object args) =>
        {
            EffectSound.PlaySound(SoundName.share_boyfootsteps, true);
        });
        moveAct2.SetEndHandler((ActionNode node, object args) =>
        {
            EffectSound.StopSound(SoundName.share_boyfootsteps);
        });
        // The plate move, when given, sits between the walk and the final turn. The plate only
        // flies off after the character has arrived.
        child2.AddNode(moveAct2);
        //3.碟子被角色收集时候的移动
        if (plateMoveNode != null)
        {
            child2.AddNode(plateMoveNode);
        }

        //4.角色由躺下面向碟子的过程
        Vector3[] tempArr = new Vector3[2];
        // The last two path points define the final turn. With 5 points, the character turns from
        // facing p3 to facing p4.
        tempArr[0] = charPathArr[charPathArr.Length - 2];
        tempArr[1] = charPathArr[charPathArr.Length - 1];
        // The turn duration is always characterInfo.collectRotateTime, in this method and also in
        // CreateSwitchAnimation2 and CreateSwitchAnimation3.
        LookatAction lookAct = new LookatAction(bTree, charInfo.charTran.gameObject, tempArr, charInfo.collectRotateTime);
        lookAct.SetStartHandler((ActionNode node, object args) =>
        {
            // The idle clip is started only when a plate move exists. In the place stage, where
            // the node is null, the character keeps its current animation.
            if (plateMoveNode != null)
            {
                Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
                anim.Play(Anim_DaiJiZhaYan, -1, 0);
            }
        });
        child2.AddNode(lookAct);


        // The character branch is added first, so in this variant the camera only starts moving
        // after the character's final turn.
        child1.AddNode(child2);
        ////////////////////////////////////////
        //5.角色的视角变换
        ParallelAndNode pNode1 = new ParallelAndNode(bTree, string.Empty);
        {
            // The main camera follows the camera path over camTime while looking at the matching
            // look-at points.
            MoveLookatAction camAct = new MoveLookatAction(bTree, Camera.main.transform, camPathArr, camTime,
           camLookAtArr, camTime);
            pNode1.AddNode(camAct);
            // needFiledAction becomes true as soon as any two values in fieldArr differ, and the
            // outer loop then stops early. Every caller passes {0, 0}, so this stays false and no
            // field-of-view node is added.
            bool needFiledAction = false;
            for (int i = 0; i < fieldArr.Length; i++)
            {
                float first = fieldArr[i];
                for (int j = i + 1; j < fieldArr.Length; j++)
                {
                    if (first != fieldArr[j])
                    {
                        needFiledAction = true;
                    }
                }
                if (needFiledAction)
                {
                    break;
                }
            }
            if (needFiledAction)
            {
                // The update returns whatever state is held in args. It starts as Running from the
                // constructor and becomes Success only when the tween's completion callback sets
                // actionArgs.
                ActionNode runAct = new ActionNode(bTree, (ActionNode action, object args) =>
                {
                    var state = (BTreeState)args;
                    return state;
                }
                ,
                    BTreeState.Running);
                runAct.SetStartHandler((ActionNode action, object args) =>
                {
                    // A throwaway GameObject is created only to be tweened. Its x coordinate
                    // carries the field of view.
                    GameObject tmpObject = new GameObject();
                    Vector3[] tmpArr = new Vector3[fieldArr.Length + 2];
                    // The values are padded with an extra copy of the first and the last one. For
                    // example, {60, 40} gives x values 60, 60, 40, 40.
                    tmpArr[0] = new Vector3(fieldArr[0], 0, 0);
                    tmpArr[tmpArr.Length - 1] = new Vector3(fieldArr[fieldArr.Length - 1], 0, 0);
                    for (int i = 0; i < fieldArr.Length; i++)
                    {
                        var item = fieldArr[i];
                        tmpArr[i + 1] = new Vector3(item, 0, 0);
                    }
                    // Each tween update writes the x value into Camera.main.fieldOfView, and the
                    // tween lasts as long as the camera path.
                    var temp = LeanTween.move(tmpObject, tmpArr, camTime).setOnUpdate(
                        (Vector3 vl) =>
                        {
                            Camera.main.fieldOfView = vl.x;
                        }, null)
                        .setOnComplete(() =>
                        {
                            // Completion marks the node as Success and destroys the helper object,
                            // so nothing is left behind once the node finishes.
                            action.actionArgs = BTreeState.Success;
                            UnityEngine.GameObject.Destroy(tmpObject);
                        });
                });
                pNode1.AddNode(runAct);
            }
        }

        child1.AddNode(pNode1);
        return child1;
    }

    /// <summary>
    /// Builds the same parts as CreateSwitchAnimation1, but puts the camera branch and the
    /// character branch side by side in one parallel node. The camera can therefore move while the
    /// character walks, which is the variant used for the scrub stage.
    /// </summary>
    static ParentNode CreateSwitchAnimation2(MyBehaviorTree bTree, Vector3[] camPathArr, Vector3[] camLookAtArr, float[] fieldArr,
        float camTime, Node plateMoveNode,
        Vector3[] charPathArr, float charMoveTime, float charRotateTime)
    {
        var charInfo = ScrubCutleryTaskInfo.Instance.characterInfo;
        var plateInfo = ScrubCutleryTaskInfo.Instance;
        ParallelAndNode pNode = new ParallelAndNode(bTree, string.Empty);

        // The camera and field-of-view part is identical to CreateSwitchAnimation1, including the
        // check that all values in fieldArr are equal.
        ParallelAndNode pNode1 = new ParallelAndNode(bTree, string.Empty);
        {
           MoveLookatAction camAct = new MoveLookatAction(bTree, Camera.main.transform, camPathArr, camTime,
           camLookAtArr, camTime);
            pNode1.AddNode(camAct);
            bool needFiledAction = false;
            for (int i = 0; i < fieldArr.Length; i++)
            {
                float first = fieldArr[i];
                for (int j = i + 1; j < fieldArr.Length; j++)
                {
                    if (first != fieldArr[j])
                    {
                        needFiledAction = true;
                    }
                }
                if (needFiledAction)
                {
                    break;
                }
            }
            if (needFiledAction)
            {
                ActionNode runAct = new ActionNode(bTree, (ActionNode action, object args) =>
                {
                    var state = (BTreeState)args;
                    return state;
                }
                ,
                    BTreeState.Running);
                runAct.SetStartHandler((ActionNode action, object args) =>
                {
                    GameObject tmpObject = new GameObject();
                    Vector3[] tmpArr = new Vector3[fieldArr.Length + 2];
                    tmpArr[0] = new Vector3(fieldArr[0], 0, 0);
                    tmpArr[tmpArr.Length - 1] = new Vector3(fieldArr[fieldArr.Length - 1], 0, 0);
                    for (int i = 0; i < fieldArr.Length; i++)
                    {
                        var item = fieldArr[i];
                        tmpArr[i + 1] = new Vector3(item, 0, 0);
                    }
                    var temp = LeanTween.move(tmpObject, tmpArr, camTime).setOnUpdate(
                        (Vector3 vl) =>
                        {
                            Camera.main.fieldOfView = vl.x;
                        }, null)
                        .setOnComplete(() =>
                        {
                            action.actionArgs = BTreeState.Success;
                            UnityEngine.GameObject.Destroy(tmpObject);
                        });
                });
                pNode1.AddNode(runAct);
            }
        }
        pNode.AddNode(pNode1);
        // The character sequence matches CreateSwitchAnimation1: setup, walk, optional plate move,
        // then the final turn.
        SequenceNode child2 = new SequenceNode(bTree, string.Empty);
        //1.角色转过去躺下的动作
        ActionNode act1 = new ActionNode(bTree, null, null);
        act1.SetStartHandler((ActionNode action, object args) =>
        {
            //角色的位置等数据初始化
            charInfo.charTran.position = charPathArr[0];
            charInfo.charTran.gameObject.SetActive(true);
            //碟子的位置等数据初始化
            plateInfo.gameObject.SetActive(true);
            plateInfo.plateTran.SetParent(charInfo.plateTran.parent);
            plateInfo.plateTran.localPosition = charInfo.plateTran.localPosition;
            plateInfo.plateTran.localEulerAngles = charInfo.plateTran.localEulerAngles;
            plateInfo.plateTran.localScale = charInfo.plateTran.localScale;
            Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
            anim.Play(DaTouErZiAnim.DuanTuoPan, -1, 0);
        });
        child2.AddNode(act1);
        Vector3[] tempPosArr1 = new Vector3[charPathArr.Length - 2];
        for (int i = 0; i < tempPosArr1.Length; i++)
        {
            tempPosArr1[i] = charPathArr[i];
        }
        Vector3[] tempPosArr2 = new Vector3[charPathArr.Length - 2];
        for (int i = 0; i < tempPosArr2.Length; i++)
        {
            tempPosArr2[i] = charPathArr[i + 1];
        }
        //2.角色移动到碟子处
        MoveLookatAction moveAct2 = new MoveLookatAction(bTree, charInfo.charTran, tempPosArr1, charMoveTime,
            tempPosArr2, charMoveTime);
        moveAct2.SetStartHandler((ActionNode node, object args) =>
        {
            EffectSound.PlaySound(SoundName.share_boyfootsteps, true);
        });
        moveAct2.SetEndHandler((ActionNode node, object args) =>
        {
            EffectSound.StopSound(SoundName.share_boyfootsteps);
        });
        child2.AddNode(moveAct2);
        //3.碟子被角色收集时候的移动
        if (plateMoveNode != null)
        {
            child2.AddNode(plateMoveNode);
        }

        //4.角色由躺下面向碟子的过程
        Vector3[] tempArr = new Vector3[2];
        tempArr[0] = charPathArr[charPathArr.Length - 2];
        tempArr[1] = charPathArr[charPathArr.Length - 1];
        LookatAction lookAct = new LookatAction(bTree, charInfo.charTran.gameObject, tempArr, charInfo.collectRotateTime);
        lookAct.SetStartHandler((ActionNode node, object args) =>
        {
            if (plateMoveNode != null)
            {
                Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
                anim.Play(Anim_DaiJiZhaYan, -1, 0);
            }
        });
        child2.AddNode(lookAct);
        // Adding child2 as the second child of pNode is what makes the character run alongside the
        // camera instead of after it.
        pNode.AddNode(child2);

        return pNode;
    }

    /// <summary>
    /// Runs the setup first, then the camera move, then the walk and the final turn, all in
    /// sequence. This variant also points the character along its first path segment during setup.
    /// It is used for the place stage with no plate move.
    /// </summary>
    static ParentNode CreateSwitchAnimation3(MyBehaviorTree bTree, Vector3[] camPathArr, Vector3[] camLookAtArr, float[] fieldArr,
        float camTime, Node plateMoveNode,
        Vector3[] charPathArr, float charMoveTime, float charRotateTime)
    {
        var charInfo = ScrubCutleryTaskInfo.Instance.characterInfo;
        var plateInfo = ScrubCutleryTaskInfo.Instance;
        SequenceNode child = new SequenceNode(bTree, string.Empty);
        //1.角色转过去躺下的动作
        ActionNode act1 = new ActionNode(bTree, null, null);
        act1.SetStartHandler((ActionNode action, object args) =>
        {
            //角色的位置等数据初始化
            charInfo.charTran.position = charPathArr[0];
            charInfo.charTran.gameObject.SetActive(true);
            // The character faces from point 0 toward point 1. If the two points are equal, the
            // direction assigned is the zero vector.
            charInfo.charTran.forward = charPathArr[1] - charPathArr[0];
            //碟子的位置等数据初始化
            plateInfo.gameObject.SetActive(true);
            plateInfo.plateTran.SetParent(charInfo.plateTran.parent);
            plateInfo.plateTran.localPosition = charInfo.plateTran.localPosition;
            plateInfo.plateTran.localEulerAngles = charInfo.plateTran.localEulerAngles;
            plateInfo.plateTran.localScale = charInfo.plateTran.localScale;
            Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
            anim.Play(DaTouErZiAnim.DuanTuoPan, -1, 0);
        });
        child.AddNode(act1);

        // Here the camera stage sits between the setup and the walk, so the view settles before
        // the character starts moving.
        ParallelAndNode pNode1 = new ParallelAndNode(bTree, string.Empty);
        {
            MoveLookatAction camAct = new MoveLookatAction(bTree, Camera.main.transform, camPathArr, camTime,
           camLookAtArr, camTime);
            pNode1.AddNode(camAct);
            bool needFiledAction = false;
            for (int i = 0; i < fieldArr.Length; i++)
            {
                float first = fieldArr[i];
                for (int j = i + 1; j < fieldArr.Length; j++)
                {
                    if (first != fieldArr[j])
                    {
                        needFiledAction = true;
                    }
                }
                if (needFiledAction)
                {
                    break;
                }
            }
            if (needFiledAction)
            {
                ActionNode runAct = new ActionNode(bTree, (ActionNode action, object args) =>
                {
                    var state = (BTreeState)args;
                    return state;
                }
                ,
                    BTreeState.Running);
                runAct.SetStartHandler((ActionNode action, object args) =>
                {
                    GameObject tmpObject = new GameObject();
                    Vector3[] tmpArr = new Vector3[fieldArr.Length + 2];
                    tmpArr[0] = new Vector3(fieldArr[0], 0, 0);
                    tmpArr[tmpArr.Length - 1] = new Vector3(fieldArr[fieldArr.Length - 1], 0, 0);
                    for (int i = 0; i < fieldArr.Length; i++)
                    {
                        var item = fieldArr[i];
                        tmpArr[i + 1] = new Vector3(item, 0, 0);
                    }
                    var temp = LeanTween.move(tmpObject, tmpArr, camTime).setOnUpdate(
                        (Vector3 vl) =>
                        {
                            Camera.main.fieldOfView = vl.x;
                        }, null)
                        .setOnComplete(() =>
                        {
                            action.actionArgs = BTreeState.Success;
                            UnityEngine.GameObject.Destroy(tmpObject);
                        });
                });
                pNode1.AddNode(runAct);
            }
        }
        child.AddNode(pNode1);

        // This sequence is built the same way as in the other variants. Its turn time again comes
        // from collectRotateTime.
        SequenceNode child2 = new SequenceNode(bTree, string.Empty);
        Vector3[] tempPosArr1 = new Vector3[charPathArr.Length - 2];
        for (int i = 0; i < tempPosArr1.Length; i++)
        {
            tempPosArr1[i] = charPathArr[i];
        }
        Vector3[] tempPosArr2 = new Vector3[charPathArr.Length - 2];
        for (int i = 0; i < tempPosArr2.Length; i++)
        {
            tempPosArr2[i] = charPathArr[i + 1];
        }
        //2.角色移动到碟子处
        MoveLookatAction moveAct2 = new MoveLookatAction(bTree, charInfo.charTran, tempPosArr1, charMoveTime,
            tempPosArr2, charMoveTime);
        moveAct2.SetStartHandler((ActionNode node, object args) =>
        {
            EffectSound.PlaySound(SoundName.share_boyfootsteps, true);
        });
        moveAct2.SetEndHandler((ActionNode node, object args) =>
        {
            EffectSound.StopSound(SoundName.share_boyfootsteps);
        });
        child2.AddNode(moveAct2);
        //3.碟子被角色收集时候的移动
        if (plateMoveNode != null)
        {
            child2.AddNode(plateMoveNode);
        }

        //4.角色由躺下面向碟子的过程
        Vector3[] tempArr = new Vector3[2];
        tempArr[0] = charPathArr[charPathArr.Length - 2];
        tempArr[1] = charPathArr[charPathArr.Length - 1];
        LookatAction lookAct = new LookatAction(bTree, charInfo.charTran.gameObject, tempArr, charInfo.collectRotateTime);
        lookAct.SetStartHandler((ActionNode node, object args) =>
        {
            if (plateMoveNode != null)
            {
                Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
                anim.Play(Anim_DaiJiZhaYan, -1, 0);
            }
        });
        child2.AddNode(lookAct);

        child.AddNode(child2);

        return child;
    }

    /// <summary>
    /// 创建本次任务
    /// </summary>
    static MyBehaviorTree CreateInternalTask(ScrubCutleryTaskInfo scrubTaskInfo)
    {
        // Builds the full task tree. The root sequence runs these stages in order: view switch;
        // the fly subtree in parallel with the collect and scrub stages; the scrub logic prefab;
        // the place walk; the shelf open; the place logic prefab; the shelf close; the place fly
        // subtree; the finishing effects. All build-time arrays, such as camera paths and
        // character paths, are read from scrubTaskInfo once, when the tree is built.
        MyBehaviorTree bTree = new MyBehaviorTree("ScrubTask");
        //总节点
        SequenceNode mySelectorNode = new SequenceNode(bTree, string.Empty);
        {
            //切换镜头
            ActionNode actNode = new ActionNode(bTree, null, null);
            // The view switch runs in the end handler, so it is applied when this first node
            // finishes.
            actNode.SetEndHandler((ActionNode action, object args) =>
            {
                //前视
                CameraViewInfo newCameraSwitch = GameObject.Find("CaXi/ZhengLiCanJu1").
                    GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(newCameraSwitch);
            });
            mySelectorNode.AddNode(actNode);
        }


        // The fly node and the main collect/scrub sequence share this parallel node. The fly
        // subtree keeps updating for the whole time the character, plate and collect logic are
        // working.
        ParallelAndNode pNode1 = new ParallelAndNode(bTree, string.Empty);
        //1.飞碟的节点
        ActionNode flyActNode = new ActionNode(bTree, (ActionNode action, object args) =>
        {
            // Each tick first checks the blackboard flag that node "at" sets. Once the flag is
            // true, the key is removed, the subtree is reset, the flying object is hidden and the
            // node succeeds. Until then the node returns the subtree's own Update state.
            var dic = action.GetBlackboard();
            if (dic.GetData<bool>("FlyEndForCollect_Key", false))
            {
                dic.RemoveData("FlyEndForCollect_Key");
                MyBehaviorTree curTree = args as MyBehaviorTree;
                curTree.Reset();
                scrubTaskInfo.flyTran.gameObject.SetActive(false);
                return BTreeState.Success;
            }
            MyBehaviorTree tempTree = args as MyBehaviorTree;
            return tempTree.Update();
        }
        );

        flyActNode.SetStartHandler((ActionNode action, object args) =>
        {
            var dic = action.GetBlackboard();
            // The flag is reset to false each time this node starts, so a flag left over from an
            // earlier run cannot end the fly subtree early.
            dic.SetData("FlyEndForCollect_Key", false);
            Dictionary<Transform, bool> tempDic = new Dictionary<Transform, bool>();
            // Every cutlery transform starts marked true. A transform listed twice in cutleryArr
            // makes Dictionary.Add throw.
            foreach (var item in scrubTaskInfo.cutleryArr)
            {
                tempDic.Add(item, true);
            }
            // This dictionary is shared by reference with the collect logic object made further down, so
            // both see the same per-piece state.
            dic.SetData("FlyCutleryState_Key", tempDic);
            // The subtree is stored in actionArgs, and the update function reads it back from args
            // as a MyBehaviorTree.
            action.actionArgs = LogicFly.CreateFlyTaskForCollect(scrubTaskInfo.flyTran, scrubTaskInfo.flyBox1.GetComponent<BoxCollider>().bounds, 5,
                tempDic);
        });
        pNode1.AddNode(flyActNode);

        SequenceNode seqNode = new SequenceNode(bTree, string.Empty);//2.碗碟相关的主要节点
        //2.1 角色指着碗碟的节点和切换镜头之后的摇头动作
        SequenceNode shakeHeadSeqNode = new SequenceNode(bTree, string.Empty);
        // The collect path points feed CreateSwitchAnimation1 below. They need at least two
        // entries.
        Vector3[] charPosArr = scrubTaskInfo.characterInfo.collectPathInfo.GetPathArr();
        Transform endPlateTran = scrubTaskInfo.collectPlateTran;
        Vector3[] camPathArr, camLookAtArr;
        Transform[] posArr = scrubTaskInfo.characterInfo.collectCamPathInfo.pathTran;
        //角色的展示想要的镜头
        Camera[] camViewInfoArr = new Camera[posArr.Length];
        // Every transform on the collect camera path must carry a Camera, or GetCameraSwitchInfo2
        // throws on the null entry.
        for (int i = 0; i < posArr.Length; i++)
        {
            camViewInfoArr[i] = posArr[i].GetComponent<Camera>();
        }
        GetCameraSwitchInfo2(camViewInfoArr, out camPathArr, out camLookAtArr);
        // The plate travels from wherever it is when the move starts to collectPlateTran, matching
        // that transform's world position, rotation and lossy scale. The zero and one values at
        // index 0 are replaced at run time.
        var plateMoveNode1 = CreateMoveNodeForPlate(bTree, scrubTaskInfo.plateTran, new Vector3[]
        {
            Vector3.zero,endPlateTran.position
        }, new Vector3[]
        {
            Vector3.zero,endPlateTran.eulerAngles
        }, new Vector3[]
        {
            Vector3.one,endPlateTran.lossyScale
        }, scrubTaskInfo.characterInfo.collectPlateTime);
        // {0, 0} means no field-of-view tween is created for this camera move.
        var switchAct1 = CreateSwitchAnimation1(bTree, camPathArr, camLookAtArr, new float[] { 0, 0 },
            scrubTaskInfo.characterInfo.collectCameraTime, plateMoveNode1,
            charPosArr, scrubTaskInfo.characterInfo.collectMoveTime, scrubTaskInfo.characterInfo.collectRotateTime);
        shakeHeadSeqNode.AddNode(switchAct1);
        seqNode.AddNode(shakeHeadSeqNode);
        //摇头
        SequenceNode pNode3 = new SequenceNode(bTree, string.Empty);
        // Succeeds once layer 0 of the animator reports the shake-head state. Because
        // Animator.Play takes effect on a later frame, the first checks after the start handler
        // can still return Running.
        ActionNode actNode3 = new ActionNode(bTree, (ActionNode node, object args) => {
            Animator anim = scrubTaskInfo.characterInfo.charTran.GetComponentInChildren<Animator>();
            if (anim.GetCurrentAnimatorStateInfo(0).IsName(DaTouErZiAnim.YaoTou))
            {
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        });
        actNode3.SetStartHandler((ActionNode node, object args) =>
        {
            Animator anim = scrubTaskInfo.characterInfo.charTran.GetComponentInChildren<Animator>();
            anim.Play(DaTouErZiAnim.YaoTou, -1, 0);
            // The bool is set together with the shake-head clip, so the animator can move on to
            // the idle clip that actNode4 waits for. The voice clip is played with a false flag.
            anim.SetBool(Param_toDaiJiZhaYan, true);
            EffectSound.PlaySound(SoundName.taskscrub_boy_canju, false);
        });
        pNode3.AddNode(actNode3);
        ActionNode actNode4 = new ActionNode(bTree, (ActionNode node, object args) => {
            Animator anim = scrubTaskInfo.characterInfo.charTran.GetComponentInChildren<Animator>();
            var tempInfo = anim.GetCurrentAnimatorStateInfo(0);
            // Waits until layer 0 is in the DaiJiZhaYan state with normalizedTime above 1, meaning
            // that clip has played through at least once.
            if (tempInfo.IsName(DaTouErZiAnim.DaiJiZhaYan) && tempInfo.normalizedTime > 1)
            {
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        });
        pNode3.AddNode(actNode4);
        seqNode.AddNode(pNode3);
        //2.2 碗碟闪烁的逻辑
        SequenceNode special = new SequenceNode(bTree, string.Empty);
        ActionNode newtask = new ActionNode(bTree, null, null);
        // The collect logic prefab is loaded when this node ends and receives the same dictionary
        // the fly subtree got. If the blackboard has no entry under that key, it receives null.
        // The load needs the same synchronous callback as the task-info load.
        newtask.SetEndHandler((ActionNode node, object args) =>
        {
            string logicFileName = "LogicCollectCutlery";
            string logicFileNameWithPath = "Task/ScrubCutlery/" + logicFileName;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { logicFileNameWithPath },
                new Type[] { typeof(GameObject) },
                (UnityEngine.Object[] resObjArr) =>
                {
                    GameObject resObj = resObjArr[0] as GameObject;
                    pathInst = GameObject.Instantiate(resObj) as GameObject;
                });
            (pathInst.GetComponent<LogicCollectCutlery>()).curtleryStateForFly = node.GetBlackboard().GetData<Dictionary<Transform, bool>>("FlyCutleryState_Key", null);
            pathInst.name = logicFileName;
        }
        );
        special.AddNode(newtask);
        // Polls LogicCollectCutlery.Instance every tick, so that instance must exist from the
        // first tick after newtask ends. On success its object is destroyed immediately, before
        // the particle step runs.
        ActionNode flicker001 = new ActionNode(bTree, (ActionNode node, object args) => {
            var logicScript = LogicCollectCutlery.Instance;
            if (logicScript.handleSuccess)
            {
                var dic = node.GetBlackboard();
                GameObject.DestroyImmediate(logicScript.gameObject);
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        });
        special.AddNode(flicker001);
        ActionNode particleAct = new ActionNode(bTree, null, null);
        // The particle burst and sound start when this node ends. The particles are stopped by the
        // tree's complete handler.
        particleAct.SetEndHandler((ActionNode action, object args) =>
        {
            scrubTaskInfo.particleSystem.Play();
            EffectSound.PlaySound(SoundName.share_starflash, false);
        });
        special.AddNode(particleAct);
        // A fixed one-second pause lets the burst show before the fly subtree is stopped.
        WaitTimeAction waitTimeAct = new WaitTimeAction(bTree, 1);
        special.AddNode(waitTimeAct);
        seqNode.AddNode(special);

        ActionNode at = new ActionNode(bTree, null, null);
        at.SetEndHandler((ActionNode action, object args) =>
        {
            var dic=action.GetBlackboard();
            // Setting the flag is what makes flyActNode succeed on its next tick. This is placed
            // before the scrub stage, so the flying object is gone before the character walks to
            // the scrub spot.
            dic.SetData("FlyEndForCollect_Key", true);
        });
        seqNode.AddNode(at);

        //2.3 角色指着碗筷切换镜头之后
        //+=====+
        SequenceNode seqNode1 = new SequenceNode(bTree, string.Empty);
        // The scrub stage reuses the plate-move and camera helpers with the scrub paths and times.
        // The plate ends at scrubPlateTran's world pose.
        Vector3[] scrubPosArr = scrubTaskInfo.characterInfo.scrubPathInfo.GetPathArr();
        Transform scrubTran = scrubTaskInfo.scrubPlateTran;
        Vector3[] camPathArr1, camLookAtArr1;
        Transform[] posArr1 = scrubTaskInfo.characterInfo.scrubCamPathInfo.pathTran;
        Camera[] camViewInfoArr1 = new Camera[posArr1.Length];
        for (int i = 0; i < posArr1.Length; i++)
        {
            camViewInfoArr1[i] = posArr1[i].GetComponent<Camera>();
        }
        GetCameraSwitchInfo2(camViewInfoArr1, out camPathArr1, out camLookAtArr1);
        var plateMoveNode2 = CreateMoveNodeForPlate(bTree, scrubTaskInfo.plateTran, new Vector3[]
        {
            Vector3.zero,scrubTran.position
        }, new Vector3[]
        {
            Vector3.zero,scrubTran.eulerAngles
        }, new Vector3[]
        {
            Vector3.one,scrubTran.lossyScale
        }, scrubTaskInfo.characterInfo.scrubPlateTime);
        // CreateSwitchAnimation2 is used here, so the camera moves while the character walks to
        // the scrub spot.
        var switchAct = CreateSwitchAnimation2(bTree, camPathArr1, camLookAtArr1, new float[] { 0, 0 },
            scrubTaskInfo.characterInfo.scrubCameraTime, plateMoveNode2,
            scrubPosArr, scrubTaskInfo.characterInfo.scrubMoveTime, scrubTaskInfo.characterInfo.scrubRotateTime);
        seqNode1.AddNode(switchAct);
        //额外的切换镜头动作
        ParentNode scrubNode = UtilityTask.CreateSwitchView(bTree, "CaXi/CaXiCanJu");//已经切换到下一个场景
        seqNode1.AddNode(scrubNode);
        //角色隐藏
        ActionNode scrubAct = new ActionNode(bTree, null, null);
        // The character is hidden once the view has switched, and stays hidden until endNode2
        // shows it again.
        scrubAct.SetEndHandler((ActionNode action, object args) =>
        {
            //角色隐藏
            scrubTaskInfo.characterInfo.charTran.gameObject.SetActive(false);
        });
        seqNode1.AddNode(scrubAct);
        //+=======+
        seqNode.AddNode(seqNode1);

        // pNode1 gets the main sequence as its second branch, after the fly node.
        pNode1.AddNode(seqNode);

        mySelectorNode.AddNode(pNode1);
        #region 收集碗、碟逻辑完成后相关逻辑
        var selNode1 = new SequenceNode(bTree, string.Empty);
        var actNode111 = new ActionNode(bTree, null, null);
        actNode111.SetEndHandler((ActionNode node, object args) =>
        {
            // The scrub logic prefab is created only if this node's state is Success when its end
            // handler runs. task001 then waits on LogicScrubCutlery.Instance.
            if (node.curState == BTreeState.Success)
            {
                //创建任务一的脚本挂载对象
                string logicFileName = "LogicScrubCutlery";
                string logicFileNameWithPath = "Task/ScrubCutlery/" + logicFileName;
                GameObject pathInst = null;
                LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { logicFileNameWithPath },
                    new Type[] { typeof(GameObject) },
                    (UnityEngine.Object[] resObjArr) =>
                    {
                        GameObject resObj = resObjArr[0] as GameObject;
                        pathInst = GameObject.Instantiate(resObj) as GameObject;
                    });
                pathInst.name = logicFileName;
            }
        }
        );
        selNode1.AddNode(actNode111);
        var task001 = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            var logicFile = LogicScrubCutlery.Instance;
            // The scrub stage finishes when the logic object reports handleSuccess. The object is
            // destroyed immediately, so a later Instance lookup cannot find this copy.
            if (logicFile.handleSuccess)
            {
                GameObject.DestroyImmediate(logicFile.gameObject);
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        });
        selNode1.AddNode(task001);
        mySelectorNode.AddNode(selNode1);
        #endregion


        #region 任务1结束后出现的东西
        SequenceNode seqNode2 = new SequenceNode(bTree, string.Empty);
        #region 任务结束后，切换回一开始百科界面相关逻辑
        // The character is shown again for the place walk.
        ActionNode endNode2 = new ActionNode(bTree, null, null);
        endNode2.SetEndHandler((ActionNode action, object args) =>
            {
                //角色显示出来
                scrubTaskInfo.characterInfo.charTran.gameObject.SetActive(true);
            });
        seqNode2.AddNode(endNode2);
        // The place path points need at least two entries. They feed CreateSwitchAnimation3, which
        // also orients the character along the first segment.
        Vector3[] placePosArr = scrubTaskInfo.characterInfo.placePathInfo.GetPathArr();
        Vector3[] camPathArr2, camLookAtArr2;
        Transform[] posArr2 = scrubTaskInfo.characterInfo.placeCamPathInfo.pathTran;
        Camera[] camViewInfoArr2 = new Camera[posArr2.Length];
        for (int i = 0; i < posArr2.Length; i++)
        {
            camViewInfoArr2[i] = posArr2[i].GetComponent<Camera>();
        }
        GetCameraSwitchInfo2(camViewInfoArr2, out camPathArr2, out camLookAtArr2);
        // A null plate move means the place walk has no plate step and the idle clip is not
        // triggered at the final turn.
        var switchAct2 = CreateSwitchAnimation3(bTree, camPathArr2, camLookAtArr2, new float[] { 0, 0 },
            scrubTaskInfo.characterInfo.placeCameraTime, null,
            placePosArr, scrubTaskInfo.characterInfo.placeMoveTime, scrubTaskInfo.characterInfo.placeRotateTime);
        seqNode2.AddNode(switchAct2);
        ActionNode seqNode3 = new ActionNode(bTree, null, null);
        // The second carrying clip starts when this node ends, after the place walk and turn.
        seqNode3.SetEndHandler((ActionNode action, object args) =>
                {
                    var charInfo = ScrubCutleryTaskInfo.Instance.characterInfo;
                    Animator anim = charInfo.charTran.GetComponentInChildren<Animator>();
                    anim.Play(DaTouErZiAnim.DuanTuoPan2, -1, 0);
                });
        seqNode2.AddNode(seqNode3);

        //查漏补缺(移动碟子到放置处)
        ParentNode scrubNode2 = UtilityTask.CreateSwitchView(bTree, "CaXi/FangCanJu");//已经切换到下一个场景
        // The view switch to the placing scene runs after the carrying clip has been started.
        seqNode2.AddNode(scrubNode2);
        Transform placeBeginTran = scrubTaskInfo.placeBeginPlateTran;
        ActionNode endNode3 = new ActionNode(bTree, null, null);
        // The plate is moved straight to placeBeginPlateTran's world pose, with its local scale
        // derived from that transform's lossy scale under the new parent. The character is hidden
        // so only the plate shows.
        endNode3.SetStartHandler((ActionNode action, object args) =>
        {
            //碗碟移动到放置处
            scrubTaskInfo.plateTran.SetParent(ScrubCutleryTaskInfo.Instance.transform);
            scrubTaskInfo.plateTran.position = placeBeginTran.position;
            scrubTaskInfo.plateTran.eulerAngles = placeBeginTran.eulerAngles;
            scrubTaskInfo.plateTran.localScale = ScaleAction.GetLocalEndScale(scrubTaskInfo.plateTran, placeBeginTran.lossyScale);
            scrubTaskInfo.characterInfo.charTran.gameObject.SetActive(false);
        });
        #endregion
        seqNode2.AddNode(endNode3);

        mySelectorNode.AddNode(seqNode2);

        #endregion

        #region 镜头相关放碗碟

        // The (bool)args cast needs args to hold a bool. The constructor passes null, and the
        // start handler replaces it with false; the click path later sets it to true.
        ActionNode switchCanjuAct2 = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            var isCanju = (bool)args;
            if (isCanju)
            {
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        }, null);
        switchCanjuAct2.SetStartHandler((ActionNode node, object args) =>
        {
            //控制射线的targetLayer
            Utility.SetTouchMask(Camera.main, LayerInfo.KeTingInteractLayerMask);
            // Touch input is opened to the interaction layer so that the shelf can receive the
            // click.
            node.actionArgs = false;
            //播放完动画后，移动
            KeTingCanJuJiaInterface curInter = GameObject.Find(scrubTaskInfo.canJuJiaPath).GetComponent<KeTingCanJuJiaInterface>();
            // manualPlay is set before the click handler, and the open clip is then played from
            // inside the handler.
            curInter.manualPlay = true;

            curInter.SetClickHandler((obj, data, interObj) =>
            {
                // The handler clears itself and masks touch again on the first click, so a second
                // click does nothing.
                curInter.SetClickHandler(null);
                Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
                //首先播放一段动画
                curInter.PlayAnim(curInter.KaiAnim);
                //然后把碗碟移动到放置处
                LeanTween.delayedCall(1, () =>
                {
                    LeanTween.move(scrubTaskInfo.plateTran.gameObject, scrubTaskInfo.placePlateTran.position, 1);
                    // The flag is set as soon as the one-second plate tween starts, so this node
                    // can succeed while the plate is still moving.
                    node.actionArgs = true;
                });
            });
        });
        mySelectorNode.AddNode(switchCanjuAct2);
        #endregion
        #region 执行完应该出现的任务三的选项
        SequenceNode seqNode4 = new SequenceNode(bTree, string.Empty);

        ActionNode actNode11 = new ActionNode(bTree, null, null);
        actNode11.SetEndHandler((ActionNode node, object args) =>
        {
            // Same load-and-poll pattern as the scrub stage: the place logic prefab is created
            // only if this node is in Success when it ends.
            if (node.curState == BTreeState.Success)
            {
                //创建任务三的脚本挂载对象
                string logicFileName = "LogicPlaceCutlery";
                string logicFileNameWithPath = "Task/ScrubCutlery/" + logicFileName;
                GameObject pathInst = null;
                LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { logicFileNameWithPath },
                    new Type[] { typeof(GameObject) },
                    (UnityEngine.Object[] resObjArr) =>
                    {
                        GameObject resObj = resObjArr[0] as GameObject;
                        pathInst = GameObject.Instantiate(resObj) as GameObject;
                    });
                pathInst.name = logicFileName;
            }
        });
        seqNode4.AddNode(actNode11);
        // Polls LogicPlaceCutlery.Instance each tick and destroys its object immediately once
        // handleSuccess is true.
        ActionNode task101 = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            var logicFile = LogicPlaceCutlery.Instance;
            if (logicFile.handleSuccess)
            {
                GameObject.DestroyImmediate(logicFile.gameObject);
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        });
        seqNode4.AddNode(task101);
        mySelectorNode.AddNode(seqNode4);
        #endregion
        #region 镜头相关取下碗碟
        ActionNode switchCanjuAct3 = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            var isCanju = (bool)args;
            if (isCanju)
            {
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        }, null);
        // The node succeeds about 1.5 seconds after starting. After 0.5 s the plate tweens back to
        // placeBeginPlateTran over 1 s. A second 1 s delay, scheduled when that tween starts,
        // plays the shelf's close clip and sets the flag.
        switchCanjuAct3.SetStartHandler((ActionNode node, object args) =>
        {
            node.actionArgs = false;
            //播放完动画后，移动
            LeanTween.delayedCall(0.5f, () =>
            {
                LeanTween.move(scrubTaskInfo.plateTran.gameObject, scrubTaskInfo.placeBeginPlateTran.position, 1);
                LeanTween.delayedCall(1, () =>
                {
                    // The shelf is looked up again by canJuJiaPath, so that object must still
                    // exist at this point.
                    KeTingCanJuJiaInterface curInter = GameObject.Find(scrubTaskInfo.canJuJiaPath).GetComponent<KeTingCanJuJiaInterface>();
                    curInter.PlayAnim(curInter.GuanAnim);
                    node.actionArgs = true;
                });
            });
        });
        mySelectorNode.AddNode(switchCanjuAct3);
        // Each tick updates the place fly subtree stored in actionArgs by the start handler, and
        // returns its state unchanged.
        ActionNode parallNode = new ActionNode(bTree, (ActionNode action, object args) =>
        {
            MyBehaviorTree tempTree = args as MyBehaviorTree;
            var updatedState = tempTree.Update();
            return updatedState;
        }
        );
        parallNode.SetStartHandler((ActionNode action, object args) =>
        {
            var dic = action.GetBlackboard();
            // flyTargetPosArr needs at least two transforms. Only the first two are read.
            MyBehaviorTree tempTree = LogicFly.CreateFlyTaskForPlace(scrubTaskInfo.flyTran, scrubTaskInfo.flyMoveInfo, 2,
                new Vector3[] { scrubTaskInfo.flyTargetPosArr[0].position, scrubTaskInfo.flyTargetPosArr[1].position }, scrubTaskInfo.uiFlyTip);
            // When the subtree starts, the top camera is enabled and the flying object is moved to
            // the top-camera layer. The complete handler disables the top camera again whatever
            // state the subtree ends in.
            tempTree.AddStartHandler((sender) =>
            {
                //改变飞碟的层次
                scrubTaskInfo.topCamera.enabled = true;
                Utility.SetLayer(scrubTaskInfo.flyTran.gameObject, LayerInfo.TopCameraLayer, true);
            });
            tempTree.AddCompleteHandler((sender, state) =>
            {
                scrubTaskInfo.topCamera.enabled = false;
            });
            action.actionArgs = tempTree;
        }
        );
        mySelectorNode.AddNode(parallNode);
        #endregion
        #region 任务结束的音效和特效
        {
            SequenceNode seqNode5 = new SequenceNode(bTree, string.Empty);
            WaitTimeAction okTimeAct = new WaitTimeAction(bTree, 1);
            // The WaitTimeAction is built with 1 second, but the start handler overwrites time
            // with the OK clip's length. For example, a 2.5 s clip makes this step wait 2.5 s. A
            // null clip would throw here.
            okTimeAct.SetStartHandler((ActionNode node, object args) =>
            {
                AudioClip okClip = TaskManager.PlayAudioOK();
                okTimeAct.time = okClip.length;
                scrubTaskInfo.taskOkPartSys.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
            });
            // The end handler clears the success particles before stopping them, so none linger
            // after the wait.
            okTimeAct.SetEndHandler((ActionNode node, object args) =>
            {
                scrubTaskInfo.taskOkPartSys.Clear();
                scrubTaskInfo.taskOkPartSys.Stop();
            });
            seqNode5.AddNode(okTimeAct);
            mySelectorNode.AddNode(seqNode5);
        }
        #endregion
        // The root is set only after every stage has been added. The order of the AddNode calls on
        // mySelectorNode is the order in which the stages play.
        bTree.SetRootNode(mySelectorNode);
        return bTree;
    }
}
