/*
 * Builds the behaviour tree for the faucet-cleaning task. CreatCleanFaucetTask switches to the
 * CameraA view and clears the touch mask. It then makes a root sequence whose first node
 * instantiates the CleanFaucetInfo prefab. Its second node builds one of two inner sequences and
 * forwards that sequence's Update result. Both inner builders queue waits, camera moves and three
 * interaction steps (BlowKettle, ToiletBrush, ClickButton), each paired with a polling node that
 * replays an animation or shows a hand gesture every 4 seconds until that step's isenter flag is
 * set. They reach CleanFaucetInfo's Character, Goods and CameraInfo arrays by fixed index, so the
 * prefab must fill those slots.
 */
using UnityEngine;

public class CleanFaucetTask : MonoBehaviour
{
    /// <summary>
    /// 内部作业.
    /// </summary>
    /// <returns>The fan internal task.</returns>
    /// <param name="bTree">行为树.</param>
    /// <param name="cleanfaucetInfo">Cleanfaucet信息.</param>
    public static ParentNode CleanFaucetFanInternalTask(MyBehaviorTree bTree, CleanFaucetInfo cleanfaucetInfo)
    {
        // Every step below is appended to this sequence in play order, and the sequence is
        // returned to CreatCleanFaucetTask's second node, which updates it.
        SequenceNode sequenceNode = new SequenceNode(bTree, string.Empty);
        // Character[0] is the character that walks and turns; Character[1] is used only for its
        // rotation, as the target of the final turn.
        Transform character1 = cleanfaucetInfo.Character [0];
        Animator datouAni = character1.GetComponent<Animator>();

        //等待
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1);
        //大头二子沿样条走
        MoveForwardAction action1 = new MoveForwardAction(bTree, character1
            , cleanfaucetInfo.Path.GetPathArr(), cleanfaucetInfo.WalkSpeed);
        // The walking clip starts with the path move, and DaiJiZhaYan replaces it at the end, so
        // the animation matches the movement.
        action1.SetStartHandler(delegate(ActionNode action, object args)
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        action1.SetEndHandler(delegate(ActionNode action, object args)
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
            // When the walk ends, Goods[2] plays "kai" and child 4 of its first child is enabled;
            // that hierarchy path depends on the prefab layout.
            cleanfaucetInfo.Goods[2].GetComponent<Animator>().Play("kai");
            cleanfaucetInfo.Goods[2].GetChild(0).GetChild(4).gameObject.SetActive(true);
            //播放对白解说
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskshuamatong_juqing01, datouAni);
        });
        sequenceNode.AddNode(action1);

        //等水龙头打开
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 4.7f);
        //镜头转到 吹水壶
        MoveCameraAction moveCameraAction = new MoveCameraAction(bTree, Camera.main.transform, Camera.main,
            cleanfaucetInfo.CameraInfo [0].GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);
        moveCameraAction.SetEndHandler(delegate(ActionNode action, object args)
        {
            // The object enabled at the end of the walk is hidden again once this camera move to
            // CameraInfo[0] ends.
            cleanfaucetInfo.Goods[2].GetChild(0).GetChild(4).gameObject.SetActive(false);
        });
        sequenceNode.AddNode(moveCameraAction);
        //等待
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 2);
        //镜头转回去
        MoveCameraAction moveCameraAction1 = new MoveCameraAction(bTree, Camera.main.transform, cleanfaucetInfo.CameraInfo[0].GetComponent<Camera>(),
            cleanfaucetInfo.CameraInfo[1].GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);
        moveCameraAction1.SetEndHandler(delegate(ActionNode action, object args)
        {
        });
        // This move starts from CameraInfo[0], where the previous move ended, and goes to
        // CameraInfo[1].
        sequenceNode.AddNode(moveCameraAction1);

        //吹水壶动画 和吹水壶启动管理器
        {
            // Each block declares its own timer, which its polling closure captures, so the three
            // steps count their 4-second intervals independently.
            float timer = 0f;
            ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
            BlowKettle blowkettle = new BlowKettle(bTree, cleanfaucetInfo);
            parallelNode.AddNode(blowkettle);

            // Runs every tick. timer adds Time.deltaTime, and once it reaches 4 seconds with the
            // kettle step not yet entered, it replays PenShuiHu@HuangDong on Goods[0] and restarts
            // from 0 (at 60 fps, about 240 ticks per replay). When blowkettle.isenter is set,
            // Goods[0]'s animator is disabled and Success is returned; the replay check skips that
            // tick because it requires !isenter.
            ActionNode actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
            {
                timer += Time.deltaTime;

                if(timer >= 4f && !blowkettle.isenter)
                {
                    timer = 0f;
                    cleanfaucetInfo.Goods[0].GetComponent<Animator>().Play("PenShuiHu@HuangDong");
                }

                if(blowkettle.isenter)
                {
                    cleanfaucetInfo.Goods[0].GetComponent<Animator>().enabled = false;
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            blowkettle.SetEndHandler(delegate(ActionNode action, object args)
            {
                // Goods[1], which the next block animates, is moved to LayerInfo.InteractLayer
                // only when the kettle step ends, ahead of the toilet-brush block.
                Utility.SetLayer(cleanfaucetInfo.Goods[1].gameObject, LayerInfo.InteractLayer, true);
            });
            parallelNode.AddNode(actionNode);

            sequenceNode.AddNode(parallelNode);
        }

        //马桶刷动画 和马桶喷水管理器
        {
            float timer = 0f;
            ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
            ToiletBrush toiletbrush = new ToiletBrush(bTree, cleanfaucetInfo);
            parallelNode.AddNode(toiletbrush);

            // Same polling as the kettle block, on Goods[1] with MaTongShua@HuangDong and
            // toiletbrush.isenter. This block sets no end handler.
            ActionNode actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
            {
                timer += Time.deltaTime;

                if(timer >= 4f && !toiletbrush.isenter)
                {
                    timer = 0f;
                    cleanfaucetInfo.Goods[1].GetComponent<Animator>().Play("MaTongShua@HuangDong");
                }

                if(toiletbrush.isenter)
                {
                    cleanfaucetInfo.Goods[1].GetComponent<Animator>().enabled = false;
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            parallelNode.AddNode(actionNode);

            sequenceNode.AddNode(parallelNode);
        }

        //吹水壶和马桶刷位置回归原位
        //移动摄像机到马桶 
        MoveCameraAction moveCameraAction11 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main,
            cleanfaucetInfo.CameraInfo[0].GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);

        moveCameraAction11.SetStartHandler(delegate(ActionNode action, object args)
        {
            print("CameraCB");
        });
        // Moves the view from the main camera's current place back to CameraInfo[0] before the
        // faucet click step.
        sequenceNode.AddNode(moveCameraAction11);

        //水龙头发光 等待玩家点击 出现点击手势

        {
            float timer = 0f;
            ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
            ClickButton clickbutton = new ClickButton(bTree, cleanfaucetInfo);
            parallelNode.AddNode(clickbutton);

            // Shows handGesture once a click has been pending for 4 seconds and sets it active
            // again every further 4 seconds. It is never hidden here. The node succeeds when
            // clickbutton.isenter is set.
            ActionNode actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
            {
                timer += Time.deltaTime;

                if(timer >= 4f && !clickbutton.isenter)
                {
                    timer = 0f;
                    cleanfaucetInfo.handGesture.SetActive(true);
                }

                if(clickbutton.isenter)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            parallelNode.AddNode(actionNode);

            sequenceNode.AddNode(parallelNode);
        }

        // The return move targets the CameraA camera found by name, the same object
        // CreatCleanFaucetTask switched to. It must exist when this subtree is built.
        MoveCameraAction moveCameraActionBack = new MoveCameraAction(bTree, Camera.main.transform, Camera.main,
            GameObject.Find("CameraA").GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);
        sequenceNode.AddNode(moveCameraActionBack);

        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1);
        //“大头二子”转身离开
        RotateAction rotateAction = new RotateAction(bTree, character1
            , character1.rotation.eulerAngles
            , cleanfaucetInfo.Character[1].eulerAngles
            , cleanfaucetInfo.CameraMoveTime / 2);
        rotateAction.SetStartHandler(delegate(ActionNode action, object args)
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });

        rotateAction.SetEndHandler(delegate(ActionNode action, object args)
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        // Turns Character[0] from its rotation at build time to Character[1]'s rotation over half
        // of CameraMoveTime; for example, a 2-second camera move gives a 1-second turn.
        sequenceNode.AddNode(rotateAction);

        //仙女棒鼓励
        TaskMethod.GetInstance().Y_EncourageAndStar(bTree, sequenceNode, cleanfaucetInfo.global_effects.gameObject
            , 5f, datouAni, DaTouErZiAnim.Guzhang);

        // Returned to actionNode1's start handler in CreatCleanFaucetTask, which stores it in
        // actionArgs.
        return sequenceNode;

    }

    /// <summary>
    /// 创建C leanFaucet 任务.
    /// </summary>
    /// <param name="storyID">Story ID.</param>
    public static MyBehaviorTree CreatCleanFaucetTask(string storyID = null)
    {
        // The CameraA view switch and the NullMask touch mask on the main camera take effect when
        // the tree is created, before any node runs.
        CameraViewInfo cameraView = GameObject.Find("CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraView);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);
        // Root sequence: the first node loads the info prefab, and the second builds and drives
        // the task subtree.
        SequenceNode sequenceNode = new SequenceNode(bTree, string.Empty);

        ActionNode actionNode = new ActionNode(bTree, null);
        // All of this node's work is in its start handler; it is created with a null update
        // delegate.
        actionNode.SetStartHandler(delegate(ActionNode node, object args)
        {
            //初始化 读取 CleanFaucetInfo
            string prefabName = "CleanFaucetInfo";
            string path = "Task/CleanFaucet/" + prefabName;

            GameObject pathInst = null;
            // pathInst is assigned inside the completion callback, so naming it afterwards relies
            // on LoadAssetSync calling back before it returns.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], delegate (Object[] resObjArr) {

                GameObject prefab = (GameObject)resObjArr[0];

                pathInst = Object.Instantiate(prefab) as GameObject;

            });

            // Renaming the clone to plain CleanFaucetInfo drops the "(Clone)" suffix that
            // Instantiate adds.
            pathInst.name = prefabName;

        });
        sequenceNode.AddNode(actionNode);

        // Casts args back to the subtree and returns its Update state, so this node mirrors the
        // chosen task sequence until it finishes.
        ActionNode actionNode1 = new ActionNode(bTree, delegate(ActionNode node, object args)
        {
            ParentNode taskNode = args as ParentNode;
            return taskNode.Update();
        });
        // The subtree is built only when this node starts, after the prefab node has run, so
        // CleanFaucetInfo.instance is read then rather than when the tree is created.
        actionNode1.SetStartHandler(delegate(ActionNode node, object args)
        {
            // Only storyID "2622" picks the story variant. null (the default) or any other value
            // builds the standard task.
            if (storyID == "2622")
            {
                //故事2第一部分
                ParentNode fangnode11 = CleanFaucetFanStroy01InternalTask(bTree, CleanFaucetInfo.instance);
                node.actionArgs = fangnode11;
            }
            else
            {
                ParentNode fangnode1 = CleanFaucetFanInternalTask(bTree, CleanFaucetInfo.instance);
                node.actionArgs = fangnode1;
            }
        });
        sequenceNode.AddNode(actionNode1);


        bTree.SetRootNode(sequenceNode);

        //设置背景音乐
        bTree.AddStartHandler(delegate(MyBehaviorTree tree)
        {
            // The music starts with the tree and is stopped in the complete handler whatever the
            // final state.
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler(delegate(MyBehaviorTree tree, BTreeState state)
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return bTree;
    }

    /// <summary>
    /// 内部作业故事2第一部分(打开 关闭水龙头).
    /// </summary>
    /// <returns>The fan stroy01 internal task.</returns>
    /// <param name="bTree">行为树.</param>
    /// <param name="cleanfaucetInfo">Cleanfaucet信息.</param>
    public static ParentNode CleanFaucetFanStroy01InternalTask(MyBehaviorTree bTree, CleanFaucetInfo cleanfaucetInfo)
    {
        // Story variant: it has no walk, return camera move, turn or encouragement, and it ends
        // with a 1-second wait instead.
        SequenceNode sequenceNode = new SequenceNode(bTree, string.Empty);
        Transform character1 = cleanfaucetInfo.Character[0];
        Animator datouAni = character1.GetComponent<Animator>();

        //等待
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1);


        //镜头转到 吹水壶
        MoveCameraAction moveCameraAction = new MoveCameraAction(bTree, Camera.main.transform, Camera.main,
                cleanfaucetInfo.CameraInfo[0].GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);
        moveCameraAction.SetEndHandler(delegate(ActionNode action, object args) {
            // Here "kai" and hiding child 4 of Goods[2]'s first child both happen at the end of
            // the first camera move.
            cleanfaucetInfo.Goods[2].GetComponent<Animator>().Play("kai");
            cleanfaucetInfo.Goods[2].GetChild(0).GetChild(4).gameObject.SetActive(false);
        });
        sequenceNode.AddNode(moveCameraAction);
        //等待
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 2);

        //镜头转回去
        MoveCameraAction moveCameraAction1 = new MoveCameraAction(bTree, Camera.main.transform, cleanfaucetInfo.CameraInfo[0].GetComponent<Camera>(),
                cleanfaucetInfo.CameraInfo[1].GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);
        moveCameraAction1.SetEndHandler(delegate(ActionNode action, object args)
        {
        });
        sequenceNode.AddNode(moveCameraAction1);

        //吹水壶动画 和吹水壶启动管理器
        {
            float timer = 0f;
            ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
            BlowKettle blowkettle = new BlowKettle(bTree, cleanfaucetInfo);
            parallelNode.AddNode(blowkettle);

            // Same kettle polling as in CleanFaucetFanInternalTask: it replays every 4 seconds
            // until blowkettle.isenter is set, then disables Goods[0]'s animator.
            ActionNode actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
            {
                timer += Time.deltaTime;

                if (timer >= 4f && !blowkettle.isenter)
                {
                    timer = 0f;
                    cleanfaucetInfo.Goods[0].GetComponent<Animator>().Play("PenShuiHu@HuangDong");
                }

                if (blowkettle.isenter)
                {
                    cleanfaucetInfo.Goods[0].GetComponent<Animator>().enabled = false;
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            blowkettle.SetEndHandler(delegate(ActionNode action, object args)
            {
                // As in the main variant, Goods[1] goes onto the interact layer when the kettle
                // step ends.
                Utility.SetLayer(cleanfaucetInfo.Goods[1].gameObject, LayerInfo.InteractLayer, true);
            });
            parallelNode.AddNode(actionNode);

            sequenceNode.AddNode(parallelNode);
        }

        //马桶刷动画 和马桶喷水管理器
        {
            float timer = 0f;
            ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
            ToiletBrush toiletbrush = new ToiletBrush(bTree, cleanfaucetInfo);
            parallelNode.AddNode(toiletbrush);

            ActionNode actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
            {
                timer += Time.deltaTime;

                if (timer >= 4f && !toiletbrush.isenter)
                {
                    timer = 0f;
                    cleanfaucetInfo.Goods[1].GetComponent<Animator>().Play("MaTongShua@HuangDong");
                }

                if (toiletbrush.isenter)
                {
                    cleanfaucetInfo.Goods[1].GetComponent<Animator>().enabled = false;
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            parallelNode.AddNode(actionNode);

            sequenceNode.AddNode(parallelNode);
        }

        //吹水壶和马桶刷位置回归原位
        //移动摄像机到马桶 
        MoveCameraAction moveCameraAction11 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main,
                cleanfaucetInfo.CameraInfo[0].GetComponent<Camera>(), cleanfaucetInfo.CameraMoveTime);

        moveCameraAction11.SetStartHandler(delegate(ActionNode action, object args)
        {
            print("CameraCB");
        });
        sequenceNode.AddNode(moveCameraAction11);

        //水龙头发光 等待玩家点击 出现点击手势

        {
            float timer = 0f;
            ParallelAndNode parallelNode = new ParallelAndNode(bTree, string.Empty);
            ClickButton clickbutton = new ClickButton(bTree, cleanfaucetInfo);
            parallelNode.AddNode(clickbutton);

            // Shows the hand gesture after each 4 seconds without a click, and succeeds when
            // clickbutton.isenter is set.
            ActionNode actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
            {
                timer += Time.deltaTime;

                if (timer >= 4f && !clickbutton.isenter)
                {
                    timer = 0f;
                    cleanfaucetInfo.handGesture.SetActive(true);
                }

                if (clickbutton.isenter)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            parallelNode.AddNode(actionNode);

            sequenceNode.AddNode(parallelNode);
        }

        // A final 1-second wait, after which the sequence is returned to CreatCleanFaucetTask.
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1);
        return sequenceNode;

    }
}
