/*
 * Builds behavior trees for a sock-pairing task. Two public factories, CreateClothPairStroyTask
 * and CreateClothPairTask, each wrap an internal sequence that loads a PairClothTaskInfo prefab,
 * moves and turns the character, opens a wardrobe, lets the player drag matching socks together,
 * folds them, and drags the folded socks into a drawer. The nested actions PairSocksAction,
 * FlodSocksAction, HandAction, DogPairAction and PlaceSocksAction share state through the tree
 * blackboard: pairing and folding raise boolean flags under DogPairAction's keys, and
 * DogPairAction reads and clears them to drive the dog. Order matters: the prefab must be
 * instantiated before the internal tree is built, and the folded socks must be under clothOkParent
 * before PlaceSocksAction starts, because it reads that parent's children.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Diagnostics;
using LitJson;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;
using UnityEngine.UI;

//奶奶房间袜子配对
public class PairClothTask {
    /// <summary>
    /// Shared speed used two ways: as the walking speed handed to MoveForwardAction, and as the
    /// divisor that turns a camera-to-camera distance into a duration, so markers 2.4 units apart
    /// give a 3-second camera move and turn.
    /// </summary>
    public const float moveSpeed = 0.8f;
    #region 故事模式

    /// <summary>
    /// Builds the outer tree. It switches to the ShiJiao_1 view with touch disabled, then runs a
    /// two-step sequence: instantiate the task prefab, then build and tick
    /// CreateClothPairInternalStroyTask. Its start and complete handlers manage the looping room
    /// music and the log data on the blackboard.
    /// </summary>
    public static MyBehaviorTree CreateClothPairStroyTask()
    {
        //切换为侧视角
        var cameraInfo = (GameObject.Find("PairSocks/ShiJiao_1")).GetComponent<CameraViewInfo>();

        CameraViewInfo.SwitchSceneView(cameraInfo);

        // NullMask turns touch off for the opening steps; later steps such as PairSocksAction and
        // checkSocksClickNode widen the mask only while they run and set it back to NullMask when
        // they end.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();

        SequenceNode rootNode = new SequenceNode(bTree);
        //加载任务配置信息
        {
            // Instantiation happens in the start handler, so the prefab only exists once the tree
            // runs, not when the tree is built.
            ActionNode actNode = new ActionNode(bTree);
            actNode.SetStartHandler((node, args) => {
                string taskInfoName = "PairClothTaskInfo";
                string taskInfoPath = $"Task/PairCloth/{taskInfoName}";
                GameObject pathInst = null;
                LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] {taskInfoPath}, new[] {typeof(GameObject)}, (resObjArr) => {
                    GameObject prefab = (GameObject) resObjArr[0];
                    pathInst = GameObject.Instantiate(prefab) as GameObject;
                });
                // The name is assigned after LoadAssetSync returns, so this step relies on the
                // callback having already run by then; otherwise pathInst is still null at this
                // point.
                pathInst.name = taskInfoName;

            });
            rootNode.AddNode(actNode);
        }

        //加载任务逻辑信息
        {
            // The update handler receives the node's actionArgs, which the start handler below
            // fills with the internal subtree, so this node just ticks that subtree and reports
            // its state as its own.
            ActionNode createTaskNode = new ActionNode(bTree, (node, args) => {
                ParentNode internalTaskNode = args as ParentNode;
                return internalTaskNode.Update();
            });
            createTaskNode.SetStartHandler((node, args) => {
                // The internal tree is built here, when the node starts, rather than with the
                // outer tree, because PairClothTaskInfo.Instance is read only after the previous
                // node has instantiated the prefab.
                ParentNode internalTaskNode = CreateClothPairInternalStroyTask(bTree, PairClothTaskInfo.Instance);
                node.actionArgs = internalTaskNode;
            });
            rootNode.AddNode(createTaskNode);
        }
        bTree.SetRootNode(rootNode);
        // Seeds the blackboard: "TaskLog" holds a dictionary with the UTC begin time, and
        // "DataJson" holds a JsonData whose fNum starts at 0 and is raised by
        // PairSocksAction.OnEndDrag for each sock released without a match.
        bTree.AddStartHandler((tree) => {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
            //收集日志
            Dictionary<string, object> taskLog = new Dictionary<string, object>();
            bTree.GetBlackboard().SetData("TaskLog", taskLog);
            JsonData info = new JsonData();
            info["fNum"] = 0;
            bTree.GetBlackboard().SetData("DataJson", info);

            taskLog.Add("begin_time", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd hh:mm:ss"));
        });
        // On completion the looping music stops and the instantiated task prefab is destroyed; the
        // log dictionary and the fNum data are read back from the blackboard here.
        bTree.AddCompleteHandler((tree, state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
            UnityEngine.Object.Destroy(PairClothTaskInfo.Instance.gameObject);
            //下方收集日志
            Dictionary<string, object> taskLog = bTree.GetBlackboard().GetData("TaskLog", (Dictionary<string, object>) null);
            JsonData data = bTree.GetBlackboard().GetData("DataJson", (JsonData) null);
        });
        return bTree;
    }

    /// <summary>
    /// Builds the main sequence around the given task info: sock creation and a fast repositioning
    /// of the character, a dog snap and view switch, pairing beside the dog, a screen transition
    /// back to the character, opening the wardrobe, placing socks, closing the wardrobe and a
    /// spoken praise. Returns the sequence for the caller to tick.
    /// </summary>
    public static ParentNode CreateClothPairInternalStroyTask(MyBehaviorTree bTree, PairClothTaskInfo clothTaskInfo)
    {
        SequenceNode rootNode = new SequenceNode(bTree);

        // The animator is found once at build time and captured by every closure below, so each
        // later Play or CrossFade targets this same child animator.
        Animator charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();

        // Despite its name this is a SequenceNode: socks are created, the character is moved, then
        // the turn runs, one after another.
        SequenceNode parrelNode = new SequenceNode(bTree);

        //创建袜子，2双袜子
        {
            ActionNode socksNode = new ActionNode(bTree);
            socksNode.SetStartHandler((node, args) => {
                clothTaskInfo.CreatePairSocks();
            });
            parrelNode.AddNode(socksNode);
        }

        List<Vector3> posList = new List<Vector3>();
        //小女孩移动到打开衣柜的位置
        MoveForwardAction doorMoveAct = new MoveForwardAction(bTree, clothTaskInfo.charTran, clothTaskInfo.splineInfo2.GetPathArr(), 100);
        // doorMoveAct follows splineInfo2 at speed 100, 125 times moveSpeed, where the teaching
        // variant walks the same spline at moveSpeed with a walking animation.
        parrelNode.AddNode(doorMoveAct);
        {
            ParallelAndNode CameraCharNode = new ParallelAndNode(bTree);
            CameraViewInfo fromInfo = GameObject.Find("/PairSocks/DaKai_YiGui_1").GetComponent<CameraViewInfo>();
            CameraViewInfo toInfo = GameObject.Find("/PairSocks/DianXuan_YiFu_2").GetComponent<CameraViewInfo>();

            // The duration comes from the distance between the two camera markers, not from the
            // character; markers 1.6 apart give time 2, and the turn below takes half of that, 1
            // second.
            float time = Vector3.Distance(fromInfo.transform.position, toInfo.transform.position) / moveSpeed;

            //小女孩转向衣柜位置
            {
                ForwardAction toOpenDoorForwardAct = new ForwardAction(bTree, clothTaskInfo.charTran, Vector3.zero, time / 2);
                toOpenDoorForwardAct.SetStartHandler((node, args) => {
                    // The turn target is worked out when the action starts rather than at build
                    // time because the character has just been moved; zeroing y keeps the rotation
                    // horizontal.
                    var forward = toInfo.transform.position - clothTaskInfo.charTran.position;
                    forward.y = 0;
                    toOpenDoorForwardAct.forward = forward;
                });
                toOpenDoorForwardAct.SetEndHandler((node, args) => {
                    charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);
                });
                CameraCharNode.AddNode(toOpenDoorForwardAct);
            }


            parrelNode.AddNode(CameraCharNode);
        }
        rootNode.AddNode(parrelNode);

        // Z_AddToNode attaches a step to rootNode with this handler, which snaps the dog onto
        // dogPosInfo1's position, rotation and scale and switches to the Die_YiFu_2 view before
        // pairing begins.
        TaskMethod.GetInstance().Z_AddToNode(
            bTree, rootNode,
            (node, args) => {
                //狗狗切换视角添加的节点
                clothTaskInfo.dogTran.position = clothTaskInfo.dogPosInfo1.position;
                clothTaskInfo.dogTran.eulerAngles = clothTaskInfo.dogPosInfo1.eulerAngles;
                // GetLocalEndScale is handed the marker's lossyScale, its world-space scale, and
                // its result is assigned as the dog's localScale.
                clothTaskInfo.dogTran.localScale = ScaleAction.GetLocalEndScale(clothTaskInfo.dogTran, clothTaskInfo.dogPosInfo1.lossyScale);
                UtilityTask.SwitchView("PairSocks/Die_YiFu_2");
            }
        );

        ActionNode itemHideNode = new ActionNode(bTree);
        itemHideNode.SetStartHandler((node, args) => {
            // The character is hidden and xiaoXiongTran shown for the pairing phase;
            // switchManToGirlNode later shows the character again and hides xiaoXiongTran.
            clothTaskInfo.charTran.gameObject.SetActive(false);
            clothTaskInfo.xiaoXiongTran.gameObject.SetActive(true);
        });
        rootNode.AddNode(itemHideNode);

        //小狗和配对袜子
        ParallelAndNode dog_pair_parallelNode = new ParallelAndNode(bTree);

        // The two run side by side: PairSocksAction succeeds once every pair is folded, and its
        // OnEnd raises PairActionEnd, which is the only thing that makes DogPairAction report
        // Success.
        PairSocksAction pairNode = new PairSocksAction(bTree, clothTaskInfo);
        dog_pair_parallelNode.AddNode(pairNode);

        DogPairAction dogPairAct = new DogPairAction(bTree, clothTaskInfo);
        dog_pair_parallelNode.AddNode(dogPairAct);
        rootNode.AddNode(dog_pair_parallelNode);

        ActionNode taskOkNode = new ActionNode(bTree);
        taskOkNode.SetStartHandler((node, args) => {
        });
        rootNode.AddNode(taskOkNode);

        //男孩子，等待镜头刷新完毕后，切换到人物身上，人物复原成小女孩本体，相机切换到男孩子位置
        ActionNode switchManToGirlNode = new ActionNode(bTree, (action, args) => {
            // Stays Running while the UISwitchView transition is playing, so the sequence does not
            // move on until the screen effect started below has finished.
            if (UISwitchView.IsPlaying())
            {
                return BTreeState.Running;
            }
            return BTreeState.Success;
        });

        // ShowView(2, ...) runs the callback during the black screen, so the view switch, the
        // reparenting and the character reappearing happen out of the player's sight.
        switchManToGirlNode.SetStartHandler((action, args) => {
            //切换为小女孩视角
            UISwitchView.ShowView(2,
                () => {
                    //执行黑幕中的回调
                    UtilityTask.SwitchView("PairSocks/Fang_ZheDieYiFu_1");
                    // Parenting clothOkParent to the Bip001 bone makes the folded socks follow the
                    // character's animation; PlaceSocksAction's switch node later parents it back
                    // under the task info transform.
                    clothTaskInfo.clothOkParent.SetParent(charAnimator.transform.Find("Bip001"));
                    clothTaskInfo.charTran.gameObject.SetActive(true);

                    charAnimator.CrossFade(DaTouErZiAnim.DuanTuoPan2, 0.3f);
                });
        });

        switchManToGirlNode.SetEndHandler((node, args) => {
            //卡尼完毕
            clothTaskInfo.xiaoXiongTran.gameObject.SetActive(false);

            //让NPC朝向玩家
            Vector3 forward = Camera.main.transform.position - clothTaskInfo.charTran.position;
            forward.y = 0;
            // The y-flattened direction keeps the character upright while it turns toward the
            // camera.
            clothTaskInfo.charTran.forward = forward;

            //袜子更换到需要收纳的地方
            var afterCamera = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_1").GetComponentInChildren<CameraViewInfo>();
            // ShowTrans is called on the CameraViewInfo found on or under Fang_ZheDieYiFu_1, the
            // view the transition has just switched to.
            afterCamera.ShowTrans();
            // Each SetParent removes child 0 from foldOkPosInfoArr, so the loop drains it front to
            // back and appends to clothOkParent in the same order: with children A and B it runs
            // twice and clothOkParent gains A then B. PlaceSocksAction depends on that order,
            // pairing clothOkParent child i with placePosInfoArr child i.
            while (clothTaskInfo.foldOkPosInfoArr.childCount > 0)
            {
                //foleOkPosInfoArr的子节点数量和foldOkPosInfoArr的子节点数量应保持一致
                Transform info = clothTaskInfo.foldOkPosInfoArr.GetChild(0);
                info.gameObject.SetActive(true);
                info.SetParent(clothTaskInfo.clothOkParent);
            }
        });
        rootNode.AddNode(switchManToGirlNode);

        //衣柜
        {
            // timer and isTime are captured by both callbacks below: the update callback counts
            // toward 5 seconds and then shows ui_Hand once, while a click clears isTime so the
            // hint stops counting and is hidden.
            float timer = 0;
            bool isTime = true;

            // CreateYiGuiCheckClick takes a click callback and a per-frame callback; both read the
            // wardrobe Animator from node.actionArgs.
            ActionNode openDoorNode = ClothTask.CreateYiGuiCheckClick(bTree, (node) => {
                isTime = false;
                clothTaskInfo.ui_Hand.SetActive(false);
                var yiGuiAnimator = (Animator) node.actionArgs;
                yiGuiAnimator.Play(CiWoYiGuiInterface.KaiMen);
                TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.DieWaZi, charAnimator, 0);
                EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
                // The drawer animation is queued 1 second after the door through LeanTween rather
                // than as a tree node, so this node keeps polling the animator in the meantime.
                LeanTween.delayedCall(1f, () => {
                    yiGuiAnimator.Play(CiWoYiGuiInterface.KaiChouTi);
                    EffectSound.PlaySound(SoundName.visit_openlocker, false);
                });
            }, (node) => {
                if (isTime)
                {
                    timer += Time.deltaTime;
                    // At 60 frames per second the summed Time.deltaTime reaches 5 after about 300
                    // frames; resetting timer and clearing isTime means the hint is shown at most
                    // once.
                    if (timer >= 5)
                    {
                        timer = 0;
                        isTime = false;
                        clothTaskInfo.ui_Hand.SetActive(true);
                    }
                }
                var yiGuiAnimator = (Animator) node.actionArgs;
                var yiGuiClip = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);
                // normalizedTime above 1 means the state has played through at least once; the
                // IsName check keeps the door clip, which plays during the first second, from
                // counting as done.
                if (yiGuiClip.normalizedTime > 1.0f
                    && yiGuiClip.IsName(CiWoYiGuiInterface.KaiChouTi))
                {
                    return BTreeState.Success;
                }
                // While the drawer animates, dragEndTran is realigned each tick to the drawer
                // model so the later drop raycast in PlaceSocksAction hits where the drawer
                // actually is.
                SyncChouTiPosInfo(clothTaskInfo.dragEndTran);
                return BTreeState.Running;
            });

            rootNode.AddNode(openDoorNode);
        }

        //触发衣柜动画，更换衣柜到正常形态
        //方正衣服动画
        PairClothTask.PlaceSocksAction placeNode = new PairClothTask.PlaceSocksAction(bTree, clothTaskInfo);
        // PlaceSocksAction ends only when every folded sock taken from clothOkParent has been
        // dropped onto dragEndTran.
        rootNode.AddNode(placeNode);

        {

            // syncAct keeps dragEndTran on the drawer while the closing animations play; it has no
            // finish of its own and ends only when checkActivity writes Success into its
            // actionArgs.
            ParallelAndNode parallelNode = new ParallelAndNode(bTree);

            string syncActName = "SyncAct";
            //同步衣柜或者抽屉的位置信息
            {
                ActionNode syncAct = new ActionNode(bTree, (node, args) => {
                    SyncChouTiPosInfo(clothTaskInfo.dragEndTran);
                    return (BTreeState)args;
                });
                syncAct.SetStartHandler((node, args) => {
                    // The name is set on start because checkActivity finds this node through
                    // parallelNode.GetChildrenNode(syncActName); both sides must use the same
                    // string for the lookup to return this node.
                    syncAct.name = syncActName;
                    node.actionArgs = BTreeState.Running;
                });
                parallelNode.AddNode(syncAct);
            }

            {
                SequenceNode openDoorNode = new SequenceNode(bTree);
                // The wardrobe object must exist when the tree is built; a null result from Find
                // makes the .gameObject access throw at build time.
                GameObject obj = GameObject.Find("HomeScene/Ciwo/Home_Yigui02").gameObject;
                var yiGuiAnimator = obj.GetComponent<Animator>();

                //衣柜或者抽屉触发回复正常形态动画
                ActionNode openYiGuiAct = new ActionNode(bTree);
                openYiGuiAct.SetStartHandler((action, args) => {
                    // Closing is staged with two nested 1-second delays, the drawer at 1 second
                    // and the door at 2 seconds after this node starts; the waiting itself is left
                    // to checkActivity.
                    LeanTween.delayedCall(1f, () => {
                        yiGuiAnimator.Play(CiWoYiGuiInterface.GuanChouTi);
                        EffectSound.PlaySound(SoundName.visit_openlocker, false);
                        LeanTween.delayedCall(1f, () => {
                            yiGuiAnimator.Play(CiWoYiGuiInterface.GuanMen);
                            EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
                        });
                    });
                });
                openDoorNode.AddNode(openYiGuiAct);

                ActionNode checkActivity = new ActionNode(bTree, (action, args) => {
                    var yiGuiClip = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);
                    // Success needs the door-closing state to have played through once; before the
                    // delayed calls start it, IsName fails and the node keeps running.
                    if (yiGuiClip.normalizedTime > 1.0f
                        && yiGuiClip.IsName(CiWoYiGuiInterface.GuanMen))
                    {
                        var cSyncAct = parallelNode.GetChildrenNode(syncActName) as ActionNode;
                        // Writing Success into syncAct's actionArgs lets that child stop reporting
                        // Running, so both children of the parallel node can finish.
                        cSyncAct.actionArgs = BTreeState.Success;
                        return BTreeState.Success;
                    }
                    return BTreeState.Running;
                });
                openDoorNode.AddNode(checkActivity);
                parallelNode.AddNode(openDoorNode);
            }
            rootNode.AddNode(parallelNode);
        }
        //两侧切换
        CameraViewInfo[] pathInfoArr = new CameraViewInfo[2];
        CameraViewInfo pathInfo1 = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_2").GetComponent<CameraViewInfo>();
        CameraViewInfo pathInfo2 = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_1").GetComponent<CameraViewInfo>();

        // A 1-second camera move from the Fang_ZheDieYiFu_2 marker's camera to the
        // Fang_ZheDieYiFu_1 one, the reverse of the move PlaceSocksAction's switch node makes.
        MoveCameraAction switchRightCamera = new MoveCameraAction(bTree, Camera.main.transform, pathInfo1.camera, pathInfo2.camera, 1);
        rootNode.AddNode(switchRightCamera);

        //小女孩作出表情动作和表情
        {
            WaitTimeAction timeAction = new WaitTimeAction(bTree, 1.0f);
            timeAction.SetStartHandler((node, args) => {
                // Random.Range with integer bounds excludes the upper bound, so the index runs 0
                // to 4 and any of the five lines can be picked.
                string[] okSpeakArr = new string[]
                {
                    SoundName.ok_jixunuli,
                    SoundName.ok_nizhenbang,
                    SoundName.ok_nizhenliaobuqi,
                    SoundName.ok_taibangla,
                    SoundName.ok_zuodezhenhao
                };
                string okSpeakName = okSpeakArr[UnityEngine.Random.Range(0, okSpeakArr.Length)];
                var audioClip = SoundName.CreateAudioClip(okSpeakName);
                // The 1.0 passed to the constructor is overwritten with the chosen clip's length,
                // so the step lasts as long as the spoken line and the particles stop when it
                // ends.
                timeAction.time = audioClip.length;
                TaskMethod.GetInstance().SetSpeakAndAudioSource(okSpeakName, clothTaskInfo.charTran.GetChild(0).GetComponent<Animator>(), 0);
                clothTaskInfo.taskOkParticle.Play();
                EffectSound.PlaySound(SoundName.share_starflash);
                charAnimator.Play(DaTouErZiAnim.XiuXianDaiJi);
            });
            timeAction.SetEndHandler((node, args) => {
                clothTaskInfo.taskOkParticle.Stop();
            });
            rootNode.AddNode(timeAction);
        }

        // A fixed 1.5-second pause after the praise before the last node.
        TaskMethod.GetInstance().Z_WaitTime(bTree, rootNode, 1.5f);

        ActionNode entNode = new ActionNode(bTree);
        entNode.SetEndHandler((action, args) => {
        });
        rootNode.AddNode(entNode);

        return rootNode;
    }

    #endregion


    #region  教学模式

    /// <summary>
    /// Same outer setup as CreateClothPairStroyTask: ShiJiao_1 view, touch disabled, prefab load,
    /// lazily built internal tree, music and log handlers; only the second node builds
    /// CreateClothPairInternalTask instead.
    /// </summary>
    public static MyBehaviorTree CreateClothPairTask()
    {
        //切换为侧视角
        var cameraInfo = (GameObject.Find("PairSocks/ShiJiao_1")).GetComponent<CameraViewInfo>();

        CameraViewInfo.SwitchSceneView(cameraInfo);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();

        SequenceNode rootNode = new SequenceNode(bTree);
        //加载任务配置信息
        {
            ActionNode actNode = new ActionNode(bTree);
            actNode.SetStartHandler((node, args) => {
                string taskInfoName = "PairClothTaskInfo";
                string taskInfoPath = $"Task/PairCloth/{taskInfoName}";
                GameObject pathInst = null;
                LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] {taskInfoPath}, new[] {typeof(GameObject)}, (resObjArr) => {
                    GameObject prefab = (GameObject) resObjArr[0];
                    pathInst = GameObject.Instantiate(prefab) as GameObject;
                });
                // As in the other factory, pathInst must have been set by the load callback before
                // this line runs.
                pathInst.name = taskInfoName;

            });
            rootNode.AddNode(actNode);
        }

        //加载任务逻辑信息
        {
            ActionNode createTaskNode = new ActionNode(bTree, (node, args) => {
                ParentNode internalTaskNode = args as ParentNode;
                return internalTaskNode.Update();
            });
            createTaskNode.SetStartHandler((node, args) => {
                // PairClothTaskInfo.Instance is read only when this node starts, after the
                // previous node has instantiated the prefab.
                ParentNode internalTaskNode = CreateClothPairInternalTask(bTree, PairClothTaskInfo.Instance);
                node.actionArgs = internalTaskNode;
            });
            rootNode.AddNode(createTaskNode);
        }

        bTree.SetRootNode(rootNode);
        bTree.AddStartHandler((tree) => {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
            //收集日志
            Dictionary<string, object> taskLog = new Dictionary<string, object>();
            bTree.GetBlackboard().SetData("TaskLog", taskLog);
            JsonData info = new JsonData();
            info["fNum"] = 0;
            bTree.GetBlackboard().SetData("DataJson", info);

            taskLog.Add("begin_time", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd hh:mm:ss"));
        });
        bTree.AddCompleteHandler((tree, state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
            UnityEngine.Object.Destroy(PairClothTaskInfo.Instance.gameObject);
            //下方收集日志
            Dictionary<string, object> taskLog = bTree.GetBlackboard().GetData("TaskLog", (Dictionary<string, object>) null);
            JsonData data = bTree.GetBlackboard().GetData("DataJson", (JsonData) null);
        });
        return bTree;
    }

    /// <summary>
    /// Builds the teaching sequence: the room door opens, the character walks and turns to the
    /// wardrobe while the camera follows, the player clicks the wardrobe, a line is spoken, the
    /// wardrobe closes, then the dog runs while socks are created, the character moves and the
    /// player clicks a sock or the dog; after a transition the same pairing, placing, closing and
    /// praise steps as the story variant follow.
    /// </summary>
    public static ParentNode CreateClothPairInternalTask(MyBehaviorTree bTree, PairClothTaskInfo clothTaskInfo)
    {
        SequenceNode rootNode = new SequenceNode(bTree);

        Animator charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();

        //开门
        {
            var comOpenTransform = GameObject.Find("HomeScene/Home/model_ciwofangjianmen");
            HomeFangMenInterface fangMenInter = comOpenTransform.GetComponent<HomeFangMenInterface>();

            // The door opens at the start of a 1-second wait; closing is scheduled through
            // LeanTween 1 second after the wait ends, so the close does not hold up the sequence.
            WaitTimeAction waitTimeNode = new WaitTimeAction(bTree, 1.0f);
            waitTimeNode.SetStartHandler((node, args) => {
                fangMenInter.PlayAnim(fangMenInter.KaiAnim);
            });
            waitTimeNode.SetEndHandler((node, args) => {
                LeanTween.delayedCall(1f, () => { fangMenInter.PlayGuanAnim(); });
            });


            rootNode.AddNode(waitTimeNode);
        }

        List<Vector3> posList = new List<Vector3>();
        //小女孩移动到打开衣柜的位置
        MoveForwardAction doorMoveAct = new MoveForwardAction(bTree, clothTaskInfo.charTran, clothTaskInfo.splineInfo1.GetPathArr(), moveSpeed);
        // Walking animation and looping footsteps start with the move; the end handler stops the
        // footsteps, which would otherwise keep looping.
        doorMoveAct.SetStartHandler((node, args) => {
            charAnimator.Play(DaTouErZiAnim.XingZou);
            EffectSound.PlaySound(SoundName.share_boyfootsteps, true);
        });
        doorMoveAct.SetEndHandler((node, args) => {
            EffectSound.StopSound(SoundName.share_boyfootsteps);
        });

        rootNode.AddNode(doorMoveAct);

        //小女孩转向衣柜位置
        {
            ParallelAndNode parrelNode = new ParallelAndNode(bTree);
            CameraViewInfo fromInfo = GameObject.Find("/PairSocks/ShiJiao_1").GetComponent<CameraViewInfo>();
            CameraViewInfo toInfo = GameObject.Find("/PairSocks/DaKai_YiGui_1").GetComponent<CameraViewInfo>();

            // The camera move and the turn share this duration, so the character finishes facing
            // the wardrobe as the camera arrives; markers 2.4 apart take 3 seconds.
            float time = Vector3.Distance(fromInfo.transform.position, toInfo.transform.position) / moveSpeed;
            MoveCameraAction toOpenDoorAct = new MoveCameraAction(bTree, Camera.main.transform, fromInfo.camera, toInfo.camera, time);
            toOpenDoorAct.SetEndHandler((node, args) => {
                // After the camera reaches DaKai_YiGui_1, HideTrans is called on the
                // CameraViewInfo found on or under that object.
                CameraViewInfo beforeCamera = GameObject.Find("/PairSocks/DaKai_YiGui_1").GetComponentInChildren<CameraViewInfo>();
                beforeCamera.HideTrans();
            });
            parrelNode.AddNode(toOpenDoorAct);

            {
                ForwardAction toOpenDoorForwardAct = new ForwardAction(bTree, clothTaskInfo.charTran, Vector3.zero, time);
                toOpenDoorForwardAct.SetStartHandler((node, args) => {
                    var forward = toInfo.transform.position - clothTaskInfo.charTran.position;
                    forward.y = 0;
                    toOpenDoorForwardAct.forward = forward;
                });
                toOpenDoorForwardAct.SetEndHandler((node, args) => {
                    // Play with layer -1 and normalized time 0 restarts the idle state from its
                    // beginning even if it is already playing.
                    charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan, -1, 0f);
                });
                parrelNode.AddNode(toOpenDoorForwardAct);
            }

            rootNode.AddNode(parrelNode);
        }

        {
            float timer = 0;
            bool isTime = true;

            // Same click flow as the story variant, but the click plays no spoken line and
            // dragEndTran is not synced while this drawer opens.
            ActionNode openDoorNode = ClothTask.CreateYiGuiCheckClick(bTree, (node) => {
                isTime = false;
                clothTaskInfo.ui_Hand.SetActive(false);
                var yiGuiAnimator = (Animator) node.actionArgs;
                yiGuiAnimator.Play(CiWoYiGuiInterface.KaiMen);
                EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
                LeanTween.delayedCall(1f, () => {
                    yiGuiAnimator.Play(CiWoYiGuiInterface.KaiChouTi);
                    EffectSound.PlaySound(SoundName.visit_openlocker, false);
                });
            }, (node) => {
                if (isTime)
                {
                    timer += Time.deltaTime;
                    if (timer >= 5)
                    {
                        timer = 0;
                        isTime = false;
                        clothTaskInfo.ui_Hand.SetActive(true);
                    }
                }
                var yiGuiAnimator = (Animator) node.actionArgs;
                var yiGuiClip = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);
                if (yiGuiClip.normalizedTime > 1.0f
                    && yiGuiClip.IsName(CiWoYiGuiInterface.KaiChouTi))
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });

            rootNode.AddNode(openDoorNode);
        }

        //拉开抽屉，并进入码放袜子的任务状态
        {
            // The 2 passed here is replaced by the clip length in the start handler, so the wait
            // lasts exactly as long as the taskclodub_boy_wazi line that is spoken.
            WaitTimeAction timeAct = new WaitTimeAction(bTree, 2);
            timeAct.SetStartHandler((node, args) => {
                charAnimator.Play(DaTouErZiAnim.Naotou);
                var speak = SoundName.taskclodub_boy_wazi;
                if (UnityEngine.Random.Range(0, 1) == 1)
                {
                    speak = SoundName.ZhengLiWaZi_JuQing02;
                }
                var audioClip = SoundName.CreateAudioClip(SoundName.taskclodub_boy_wazi);
                timeAct.time = audioClip.length;
                TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskclodub_boy_wazi, clothTaskInfo.charTran.GetChild(0).GetComponent<Animator>());
            });
            rootNode.AddNode(timeAct);
        }

        ActionNode otherActionNode = new ActionNode(bTree);
        // All work sits in the end handler: the drawer closes at once and the door 1 second later
        // through LeanTween, without waiting for either animation.
        otherActionNode.SetEndHandler((action, args) => {
            GameObject obj = GameObject.Find("HomeScene/Ciwo/Home_Yigui02").gameObject;
            var yiGuiAnimator = obj.GetComponent<Animator>();
            yiGuiAnimator.Play(CiWoYiGuiInterface.GuanChouTi);
            EffectSound.PlaySound(SoundName.visit_openlocker, false);

            LeanTween.delayedCall(1f, () => {
                yiGuiAnimator.Play(CiWoYiGuiInterface.GuanMen);
                EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
            });
        });
        rootNode.AddNode(otherActionNode);

        //狗出现，配对袜子
        {
            ParallelAndNode dog_other_ParallelNode = new ParallelAndNode(bTree);

            // Dog waypoints are read from dogPosInfoArr's children in child order; a parent with
            // no children gives an empty array.
            Vector3[] dogPosArr = new Vector3[clothTaskInfo.dogPosInfoArr.childCount];
            for (int i = 0; i < clothTaskInfo.dogPosInfoArr.childCount; i++)
            {
                dogPosArr[i] = clothTaskInfo.dogPosInfoArr.GetChild(i).position;
            }
            // The dog branch runs beside the sequence below; camerNode forces it to Success during
            // the transition, and its end handler snaps the dog onto dogPosInfo1's position.
            DogAction DogMoveAct = new DogAction(bTree, clothTaskInfo.dogTran, dogPosArr, 60);
            DogMoveAct.SetEndHandler((node, args) => { clothTaskInfo.dogTran.position = clothTaskInfo.dogPosInfo1.position; });
            dog_other_ParallelNode.AddNode(DogMoveAct);
            SequenceNode dog_pair_rootNode = new SequenceNode(bTree);
            {
                ActionNode pairSocksNode = new ActionNode(bTree);
                pairSocksNode.SetStartHandler((node, args) => {
                    clothTaskInfo.CreatePairSocks();
                });
                dog_pair_rootNode.AddNode(pairSocksNode);
            }

            {
                List<Vector3> taskPosList = new List<Vector3>();
                //女孩子拉开抽屉，走出抽屉
                //小女孩移动到打开衣柜的位置
                MoveForwardAction taskMoveAct = new MoveForwardAction(bTree, clothTaskInfo.charTran, clothTaskInfo.splineInfo2.GetPathArr(), moveSpeed);
                taskMoveAct.SetStartHandler((node, args) => {
                    charAnimator.Play(DaTouErZiAnim.XingZou);
                    EffectSound.PlaySound(SoundName.share_boyfootsteps, true);
                });
                taskMoveAct.SetEndHandler((node, args) => {
                    EffectSound.StopSound(SoundName.share_boyfootsteps);
                });

                // The character walks splineInfo2 at moveSpeed here, with the same walking
                // animation and footstep handling as the first walk.
                dog_pair_rootNode.AddNode(taskMoveAct);

                {

                    ParallelAndNode parrelNode = new ParallelAndNode(bTree);
                    CameraViewInfo fromInfo = GameObject.Find("/PairSocks/DaKai_YiGui_1").GetComponent<CameraViewInfo>();
                    CameraViewInfo toInfo = GameObject.Find("/PairSocks/DianXuan_YiFu_2").GetComponent<CameraViewInfo>();

                    float time = Vector3.Distance(fromInfo.transform.position, toInfo.transform.position) / moveSpeed;
                    MoveCameraAction toOpenDoorAct = new MoveCameraAction(bTree, Camera.main.transform, fromInfo.camera, toInfo.camera, time);
                    parrelNode.AddNode(toOpenDoorAct);

                    //小女孩转向衣柜位置
                    {
                        // Here the camera move takes time while the turn takes time / 2, so the
                        // character faces DianXuan_YiFu_2 halfway through the camera move.
                        ForwardAction toOpenDoorForwardAct = new ForwardAction(bTree, clothTaskInfo.charTran, Vector3.zero, time / 2);
                        toOpenDoorForwardAct.SetStartHandler((node, args) => {
                            var forward = toInfo.transform.position - clothTaskInfo.charTran.position;
                            forward.y = 0;
                            toOpenDoorForwardAct.forward = forward;
                        });
                        toOpenDoorForwardAct.SetEndHandler((node, args) => {
                            charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);
                        });
                        parrelNode.AddNode(toOpenDoorForwardAct);

                    }



                    dog_pair_rootNode.AddNode(parrelNode);
                }
            }

            //女孩子等待玩家点击袜子开始折叠袜子
            {
                // As with the wardrobe, ui_Hand_2 appears once after 5 seconds without a click and
                // is hidden by the click.
                float timer = 0;
                bool isTime = true;
                //小女孩进入待机状态，等待触碰袜子，折叠袜子
                ActionNode checkSocksClickNode = new ActionNode(
                    bTree,
                    (node, args) => {
                        //如果5秒左右还没找到袜子继续,播放手指教学动画
                        if (isTime)
                        {
                            timer += Time.deltaTime;
                            if (timer >= 5)
                            {
                                timer = 0;
                                isTime = false;
                                clothTaskInfo.ui_Hand_2.SetActive(true);
                            }
                        }
                        // Reports whatever actionArgs holds: Running from the start handler until
                        // the click handler writes Success.
                        return (BTreeState)args;
                    }
                );

                checkSocksClickNode.SetStartHandler((node, args) => {

                    // Touch opens for these two layers only while waiting for the click; the end
                    // handler returns to NullMask.
                    Utility.SetTouchMask(Camera.main, (int)LayerInfo.CiWoInteractLayerMask | (int)LayerInfo.ClearUpLayerMask);
                    checkSocksClickNode.actionArgs = BTreeState.Running;
                    // SetClickHandler hands clickFun to the dog and to both socks of every pair,
                    // and turns each sock's pair collider on every time it is called, including
                    // with null.
                    Action<EventInterface.EventHandler> SetClickHandler = (clickFun) => {
                        EventInterface dogInterface = clothTaskInfo.dogTran.GetComponent<EventInterface>();
                        dogInterface.SetClickHandler(clickFun);
                        foreach (var value in clothTaskInfo.socksDict)
                        {
                            var sock1 = value.Key.GetComponent<ClothSocksInterface>();
                            sock1.SetClickHandler(clickFun);
                            sock1.SetPairCollider(true);
                            var sock2 = value.Value.GetComponent<ClothSocksInterface>();
                            sock2.SetClickHandler(clickFun);
                            sock2.SetPairCollider(true);
                        }
                    };
                    // The first click on the dog or any sock replaces the handler with null on all
                    // of them, completes the node and hides the hint.
                    SetClickHandler((obj, data, interObj) => {
                        SetClickHandler(null);
                        checkSocksClickNode.actionArgs = BTreeState.Success;
                        isTime = false;
                        clothTaskInfo.ui_Hand_2.SetActive(false);
                    });
                });

                checkSocksClickNode.SetEndHandler((node, args) => {
                    //关闭袜子点击层级
                    Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
                });

                dog_pair_rootNode.AddNode(checkSocksClickNode);
            }

            //小女孩切换视角，狗狗切换视角
            ActionNode camerNode = new ActionNode(bTree, (action, args) => {
                // Waits for the screen transition the same way switchManToGirlNode does.
                if (UISwitchView.IsPlaying())
                {
                    return BTreeState.Running;
                }
                return BTreeState.Success;
            });

            camerNode.SetStartHandler((action, args) => {
                //切换为男孩子视角
                UISwitchView.ShowView(2,
                    () => {
                        //执行黑幕中的回调
                        //狗狗回到正确位置
                        DogAction dogAct = dog_other_ParallelNode.GetChildrenNode("DogAction") as DogAction;
                        // Forcing nodeState to Success ends the dog's DogAction branch, looked up
                        // under the name "DogAction", so the parallel node can complete; the dog
                        // is then snapped to dogPosInfo1 as the story variant does before pairing.
                        dogAct.nodeState = BTreeState.Success;
                        clothTaskInfo.dogTran.position = clothTaskInfo.dogPosInfo1.position;
                        clothTaskInfo.dogTran.eulerAngles = clothTaskInfo.dogPosInfo1.eulerAngles;
                        clothTaskInfo.dogTran.localScale = ScaleAction.GetLocalEndScale(clothTaskInfo.dogTran, clothTaskInfo.dogPosInfo1.lossyScale);

                        UtilityTask.SwitchView("PairSocks/Die_YiFu_2");
                    });
            });

            dog_pair_rootNode.AddNode(camerNode);

            dog_other_ParallelNode.AddNode(dog_pair_rootNode);

            rootNode.AddNode(dog_other_ParallelNode);
        }

        //小女孩折叠袜子
        //小女孩恢复正常化,折叠袜子，
        {
            // From here the steps mirror the story variant: character hidden, PairSocksAction
            // beside DogPairAction, transition back, wardrobe click, placement, closing, camera
            // return and praise.
            ActionNode manTaskNode = new ActionNode(bTree);
            manTaskNode.SetStartHandler((node, args) => {
                //小女孩恢复正常化
                clothTaskInfo.charTran.gameObject.SetActive(false);
                clothTaskInfo.xiaoXiongTran.gameObject.SetActive(true);
            });
            rootNode.AddNode(manTaskNode);

            ParallelAndNode manAndCamera = new ParallelAndNode(bTree);

            PairClothTask.PairSocksAction foldNode = new PairClothTask.PairSocksAction(bTree, clothTaskInfo);
            manAndCamera.AddNode(foldNode);
            PairClothTask.DogPairAction dogPairAct = new PairClothTask.DogPairAction(bTree, clothTaskInfo);
            manAndCamera.AddNode(dogPairAct);
            rootNode.AddNode(manAndCamera);

            ActionNode taskOkNode = new ActionNode(bTree);
            taskOkNode.SetStartHandler((node, args) => {
            });
            rootNode.AddNode(taskOkNode);
        }

        //男孩子，等待镜头刷新完毕后，切换到人物身上，人物复原成小女孩本体，相机切换到男孩子位置
        ActionNode switchManToGirlNode = new ActionNode(bTree, (action, args) => {
            if (UISwitchView.IsPlaying())
            {
                return BTreeState.Running;
            }
            return BTreeState.Success;
        });

        switchManToGirlNode.SetStartHandler((action, args) => {
            //切换为小女孩视角
            UISwitchView.ShowView(2,
                () => {
                    //执行黑幕中的回调
                    UtilityTask.SwitchView("PairSocks/Fang_ZheDieYiFu_1");
                    // Same bone parenting as the story variant, so PlaceSocksAction later finds
                    // the folded socks under clothOkParent.
                    clothTaskInfo.clothOkParent.SetParent(charAnimator.transform.Find("Bip001"));
                    clothTaskInfo.charTran.gameObject.SetActive(true);

                    charAnimator.CrossFade(DaTouErZiAnim.DuanTuoPan2, 0.3f);
                });
        });

        switchManToGirlNode.SetEndHandler((node, args) => {
            //卡尼完毕
            clothTaskInfo.xiaoXiongTran.gameObject.SetActive(false);

            //让NPC朝向玩家
            Vector3 forward = Camera.main.transform.position - clothTaskInfo.charTran.position;
            forward.y = 0;
            clothTaskInfo.charTran.forward = forward;

            //袜子更换到需要收纳的地方
            var afterCamera = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_1").GetComponentInChildren<CameraViewInfo>();
            afterCamera.ShowTrans();
            // Same drain as in the story variant; the resulting child order of clothOkParent is
            // what PlaceSocksAction indexes placePosInfoArr with.
            while (clothTaskInfo.foldOkPosInfoArr.childCount > 0)
            {
                //foleOkPosInfoArr的子节点数量和foldOkPosInfoArr的子节点数量应保持一致
                Transform info = clothTaskInfo.foldOkPosInfoArr.GetChild(0);
                info.gameObject.SetActive(true);
                info.SetParent(clothTaskInfo.clothOkParent);
            }
        });
        rootNode.AddNode(switchManToGirlNode);

        {
            float timer = 0;
            bool isTime = true;

            ActionNode openDoorNode = ClothTask.CreateYiGuiCheckClick(bTree, (node) => {
                isTime = false;
                clothTaskInfo.ui_Hand.SetActive(false);
                var yiGuiAnimator = (Animator) node.actionArgs;
                yiGuiAnimator.Play(CiWoYiGuiInterface.KaiMen);
                EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
                LeanTween.delayedCall(1f, () => {
                    yiGuiAnimator.Play(CiWoYiGuiInterface.KaiChouTi);
                    EffectSound.PlaySound(SoundName.visit_openlocker, false);
                });
            }, (node) => {
                if (isTime)
                {
                    timer += Time.deltaTime;
                    if (timer >= 5)
                    {
                        timer = 0;
                        isTime = false;
                        clothTaskInfo.ui_Hand.SetActive(true);
                    }
                }
                var yiGuiAnimator = (Animator) node.actionArgs;
                var yiGuiClip = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);
                if (yiGuiClip.normalizedTime > 1.0f
                    && yiGuiClip.IsName(CiWoYiGuiInterface.KaiChouTi))
                {
                    return BTreeState.Success;
                }
                // Unlike the first wardrobe click in this method, this one keeps dragEndTran
                // synced while the drawer opens, since socks are dropped on it next.
                SyncChouTiPosInfo(clothTaskInfo.dragEndTran);
                return BTreeState.Running;
            });

            rootNode.AddNode(openDoorNode);
        }

        //触发衣柜动画，更换衣柜到正常形态
        //方正衣服动画
        PairClothTask.PlaceSocksAction placeNode = new PairClothTask.PlaceSocksAction(bTree, clothTaskInfo);
        rootNode.AddNode(placeNode);

        //码放袜子的功能
        {
            ParallelAndNode parallelNode = new ParallelAndNode(bTree);

            string syncActName = "SyncAct";
            //同步衣柜或者抽屉的位置信息
            {
                // Runs until checkActivity writes Success into its actionArgs, keeping the drop
                // target on the drawer throughout the closing animations.
                ActionNode syncAct = new ActionNode(bTree, (node, args) => {
                    SyncChouTiPosInfo(clothTaskInfo.dragEndTran);
                    return (BTreeState)args;
                });
                syncAct.SetStartHandler((node, args) => {
                    syncAct.name = syncActName;
                    node.actionArgs = BTreeState.Running;
                });
                parallelNode.AddNode(syncAct);
            }

            {
                SequenceNode openDoorNode = new SequenceNode(bTree);
                GameObject obj = GameObject.Find("HomeScene/Ciwo/Home_Yigui02").gameObject;
                var yiGuiAnimator = obj.GetComponent<Animator>();

                //衣柜或者抽屉触发回复正常形态动画
                ActionNode openYiGuiAct = new ActionNode(bTree);
                openYiGuiAct.SetStartHandler((action, args) => {
                    LeanTween.delayedCall(1f, () => {
                        yiGuiAnimator.Play(CiWoYiGuiInterface.GuanChouTi);
                        EffectSound.PlaySound(SoundName.visit_openlocker, false);
                        LeanTween.delayedCall(1f, () => {
                            yiGuiAnimator.Play(CiWoYiGuiInterface.GuanMen);
                            EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);
                        });
                    });
                });
                openDoorNode.AddNode(openYiGuiAct);

                ActionNode checkActivity = new ActionNode(bTree, (action, args) => {
                    var yiGuiClip = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);
                    if (yiGuiClip.normalizedTime > 1.0f
                        && yiGuiClip.IsName(CiWoYiGuiInterface.GuanMen))
                    {
                        var cSyncAct = parallelNode.GetChildrenNode(syncActName) as ActionNode;
                        cSyncAct.actionArgs = BTreeState.Success;
                        return BTreeState.Success;
                    }
                    return BTreeState.Running;
                });
                openDoorNode.AddNode(checkActivity);
                parallelNode.AddNode(openDoorNode);
            }
            rootNode.AddNode(parallelNode);
        }

        //两侧切换
        CameraViewInfo[] pathInfoArr = new CameraViewInfo[2];
        CameraViewInfo pathInfo1 = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_2").GetComponent<CameraViewInfo>();
        CameraViewInfo pathInfo2 = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_1").GetComponent<CameraViewInfo>();

        // Returns the camera from the Fang_ZheDieYiFu_2 view to Fang_ZheDieYiFu_1 over 1 second.
        MoveCameraAction switchRightCamera = new MoveCameraAction(bTree, Camera.main.transform, pathInfo1.camera, pathInfo2.camera, 1);
        rootNode.AddNode(switchRightCamera);

        //小女孩作出表情动作和表情
        {
            WaitTimeAction timeAction = new WaitTimeAction(bTree, 1.0f);
            timeAction.SetStartHandler((node, args) => {
                string[] okSpeakArr = new string[]
                {
                SoundName.ok_jixunuli,
                SoundName.ok_nizhenbang,
                SoundName.ok_nizhenliaobuqi,
                SoundName.ok_taibangla,
                SoundName.ok_zuodezhenhao
                };
                // Index 0 to 4, since the integer Random.Range excludes its upper bound.
                string okSpeakName = okSpeakArr[UnityEngine.Random.Range(0, okSpeakArr.Length)];
                var audioClip = SoundName.CreateAudioClip(okSpeakName);
                timeAction.time = audioClip.length;
                TaskMethod.GetInstance().SetSpeakAndAudioSource(okSpeakName, clothTaskInfo.charTran.GetChild(0).GetComponent<Animator>(), 0);
                clothTaskInfo.taskOkParticle.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
                charAnimator.Play(DaTouErZiAnim.XiuXianDaiJi);
            });
            timeAction.SetEndHandler((node, args) => {
                clothTaskInfo.taskOkParticle.Stop();
            });
            rootNode.AddNode(timeAction);
        }

        
        TaskMethod.GetInstance().Z_WaitTime(bTree, rootNode, 1.5f);

        ActionNode entNode = new ActionNode(bTree);
        entNode.SetEndHandler((action, args) => {
        });
        rootNode.AddNode(entNode);

        return rootNode;
    }

    #endregion

    //衣柜，抽屉，鞋柜的位置信息，用来点击任务中，处理相机打开之后，位置信息未同步的错误
    public static void SyncChouTiPosInfo(Transform dragEndTran)
    {
        // Copies the world position, rotation and scale of the model_ertongyigui8 drawer model
        // onto dragEndTran. PlaceSocksAction tests drops by raycasting for dragEndTran itself, so
        // it must sit where the animated drawer is; the path is looked up on every call, including
        // each tick while syncing.
        Transform chouti_1 = GameObject.Find("HomeScene/Ciwo/Home_Yigui02/Home_Yigui02/model_ertongyigui8").transform;
        dragEndTran.position = chouti_1.position;
        dragEndTran.eulerAngles = chouti_1.eulerAngles;
        dragEndTran.localScale = ScaleAction.GetLocalEndScale(dragEndTran, chouti_1.lossyScale);
    }

    //折叠袜子手的行为
    private class HandAction : ActionNode {
        /// <summary>
        /// HandAction runs its own SequenceNode: the hand slides in, the player drags the sock onto
        /// the hand's ClothPosInfo target, then the hand slides back carrying the sock.
        /// FlodSocksAction creates one per fold, and a successful drop raises DragSuccess for
        /// DogPairAction.
        /// </summary>
        private PairClothTaskInfo clothTaskInfo;
        //配对是否匹配
        private bool matched;
        //拖动物体
        private Transform clothTran;
        //目标物体
        private Transform targetTran;
        //根节点
        private ParentNode rootNode;
        public HandAction(MyBehaviorTree behaviorTree, PairClothTaskInfo clothTaskInfo, Transform clothTran) : base(behaviorTree)
        {
            this.clothTaskInfo = clothTaskInfo;
            this.clothTran = clothTran;

            // targetTran is the ClothPosInfo child of handEndPosInfo; Find returns null if no such
            // child exists.
            targetTran = clothTaskInfo.handEndPosInfo.Find("ClothPosInfo");
        }
        protected override void OnStart()
        {
            // The subtree is rebuilt on each start, bound to this action's clothTran.
            rootNode = new SequenceNode(bTree);

            {
                //a.	手移动到衣服的位置
                MoveAction handBeginMoveAct = new MoveAction(bTree,
                    clothTaskInfo.handPosTran,
                    new Vector3[] { clothTaskInfo.handBeginPosInfo.position, clothTaskInfo.handEndPosInfo.position },
                    0.6f);
                // The hand is shown as it starts moving from handBeginPosInfo to handEndPosInfo;
                // the return step hides it again.
                handBeginMoveAct.SetStartHandler((node, args) => {
                    clothTaskInfo.handPosTran.gameObject.SetActive(true);
                });
                rootNode.AddNode(handBeginMoveAct);
            }

            //b.  处理过位置移动
            {
                // dragAct reports its actionArgs: Running from start until the drag handler writes
                // Success.
                ActionNode dragAct = new ActionNode(bTree, (node, args) => (BTreeState)args);

                dragAct.SetStartHandler((node, args) => {
                    dragAct.actionArgs = BTreeState.Running;
                    // startArgs keeps the sock's position at start so a release without a match
                    // can put it back.
                    dragAct.startArgs = clothTran.position;
                    ClothSocksInterface ci = clothTran.GetComponentInChildren<ClothSocksInterface>();
                    ci.SetPlaceCollider(true);
                    // The offset from the place collider to the sock, flattened to the horizontal
                    // plane, is added to every drag hit point so the sock keeps that horizontal
                    // offset while dragged.
                    Vector3 tmpNum = clothTran.position - ci.placeCollider.position;
                    tmpNum.y = 0;
                    clothTran.GetComponent<ClothSocksInterface>().SetDragHandler(null, (obj, data, interObj) => {
                        Ray ray = Camera.main.ScreenPointToRay(data.position);
                        RaycastHit hitinfo;
                        if (Physics.Raycast(ray, out hitinfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                        {
                            clothTran.position = hitinfo.point + tmpNum; //不能丢失物体本来的高度

                        }
                        // matched is recomputed on every drag event, so the drop completes while
                        // the pointer is still down, as soon as the ray over InteractTaskLayerMask
                        // hits a child of targetTran.
                        matched = false;

                        //检查是否匹配
                        Ray ray1 = Camera.main.ScreenPointToRay(data.position);
                        RaycastHit hitinfo1;
                        if (Physics.Raycast(ray1, out hitinfo1, Camera.main.farClipPlane, (int)LayerInfo.InteractTaskLayerMask))
                        {
                            if (hitinfo1.transform.parent == targetTran)
                            {
                                matched = true;
                            }
                        }

                        if (matched)
                        {
                            // Parenting to handPosTran makes the sock ride along when the hand
                            // moves back in the next step; DragSuccess is the flag DogPairAction's
                            // last check waits for.
                            clothTran.SetParent(clothTaskInfo.handPosTran);
                            clothTran.position = targetTran.position;
                            clothTran.eulerAngles = targetTran.eulerAngles;
                            clothTran.localScale = ScaleAction.GetLocalEndScale(clothTran, targetTran.lossyScale);
                            node.actionArgs = BTreeState.Success;
                            node.GetBlackboard().SetData(PairClothTask.DogPairAction.DragSuccess, true);
                        }
                    }, (obj, data, interObj) => {
                        //还原之前的位置
                        if (!matched)
                        {
                            // Only an unmatched release restores the start position; after a match
                            // the sock stays in the hand.
                            clothTran.position = (Vector3)node.startArgs;
                        }
                    });
                });

                dragAct.SetEndHandler((node, args) => {
                    clothTran.GetComponentInChildren<EventInterface>().SetDragHandler();
                });

                rootNode.AddNode(dragAct);
            }


            //c.	返回原来的位置·
            {
                MoveAction handBeginMoveAct = new MoveAction(bTree,
                    clothTaskInfo.handPosTran,
                    new Vector3[] { clothTaskInfo.handEndPosInfo.position, clothTaskInfo.handBeginPosInfo.position },
                    0.6f);
                // Once the hand is back at handBeginPosInfo, both hand and sock are hidden.
                handBeginMoveAct.SetEndHandler((node, args) => {
                    clothTaskInfo.handPosTran.gameObject.SetActive(false);
                    //复原数据布娃娃
                    clothTran.gameObject.SetActive(false);
                });
                rootNode.AddNode(handBeginMoveAct);
            }

            {
                ActionNode foldAct = new ActionNode(bTree);
                foldAct.SetStartHandler((node, arg) => {
                });
                rootNode.AddNode(foldAct);
            }
        }

        protected override void OnReset()
        {
            // Resetting the subtree makes a restarted HandAction begin again with the hand moving
            // in; OnEnd has no work of its own here.
            if (rootNode != null)
            {
                rootNode.Reset();
            }
            OnEnd();
        }
        protected override void OnEnd()
        {
        }
        protected override BTreeState OnUpdate()
        {
            // Before OnStart has built the subtree, the node reports Running rather than failing.
            if (rootNode != null)
            {
                return rootNode.Update();
            }

            return BTreeState.Running;
        }
    }

    /// <summary>
    /// Folds one matched sock: moves it to foldPosInfo's ClothPosInfo, runs a touch guide, then a
    /// HandAction, and finally calls foldSuccess. PairSocksAction creates one per matched pair and
    /// ticks it from its own OnUpdate.
    /// </summary>
    private class FlodSocksAction : ActionNode {
        private PairClothTaskInfo clothTaskInfo;
        private ParentNode rootNode;
        private Transform socksTran;

        //添加折叠完毕之后，袜子播放动画
        public const string Anim_Die = "Die";

        private System.Action foldSuccess;

        private Animator animator;

        public FlodSocksAction(MyBehaviorTree behaviorTree, PairClothTaskInfo clothTaskInfo, Transform socksTran, System.Action foldSuccess) : base(behaviorTree)
        {
            this.clothTaskInfo = clothTaskInfo;
            this.socksTran = socksTran;

            animator = socksTran.GetComponent<Animator>();

            // foldSuccess may be null; it is checked before being called.
            this.foldSuccess = foldSuccess;
        }
        protected override void OnStart()
        {

            rootNode = new SequenceNode(bTree);

            var foldtran = clothTaskInfo.foldPosInfo.Find("ClothPosInfo");
            //袜子，移动到需要的位置
            {
                MoveRotateScaleAction foldMoveAction = new MoveRotateScaleAction(
                    bTree, socksTran.gameObject,
                    new[] { socksTran.position, foldtran.position }, 0.5f,
                    new[] { socksTran.eulerAngles, foldtran.eulerAngles }, 0.5f,
                    new[] { socksTran.localScale, ScaleAction.GetLocalEndScale(socksTran, foldtran.lossyScale) }, 0.5f
                );

                // Position, rotation and scale each go from the sock's current values to the fold
                // marker's over 0.5, with the end scale derived from the marker's lossyScale.
                rootNode.AddNode(foldMoveAction);
            }

            {
                //0：引导袜子，1：引导未完成袜子
                GuideTouchAction guideAct = new GuideTouchAction(bTree, clothTaskInfo.checkGuideTouch, socksTran, clothTaskInfo.foldPosInfo);
                guideAct.SetStartHandler((node, args) => {
                    // PairNum is written by PairSocksAction just before this action is created,
                    // holding the number of pairs folded so far, so the first pair reads 0 and
                    // gets ShowAnimation(true) and every later pair gets false.
                    int matchedNum = node.GetBlackboard().GetData<int>("PairNum", 0);
                    if (matchedNum == 0)
                    {
                        clothTaskInfo.checkGuideTouch.ShowAnimation(true);
                    }
                    else
                    {
                        clothTaskInfo.checkGuideTouch.ShowAnimation(false);
                    }
                });
                guideAct.SetEndHandler((node, args) => {
                    // Finishing the guide raises FoldSuccess, which DogPairAction's
                    // dog_checkFoldNode waits for and then clears.
                    node.GetBlackboard().SetData(PairClothTask.DogPairAction.FoldSuccess, true);
                });
                rootNode.AddNode(guideAct);
            }

            {
                PairClothTask.HandAction handNode = new PairClothTask.HandAction(bTree, clothTaskInfo, socksTran);
                rootNode.AddNode(handNode);
            }

            {
                ActionNode foldSuccessNode = new ActionNode(bTree);
                foldSuccessNode.SetEndHandler((node, arg) => {
                    // The callback runs at the end of the last node, after the hand has carried
                    // the sock away; PairSocksAction's callback restores the sock's render layer,
                    // counts the pair and unlocks dragging.
                    if (foldSuccess != null)
                    {
                        foldSuccess();
                    }
                });

                rootNode.AddNode(foldSuccessNode);
            }

        }
        protected override void OnReset()
        {
            OnEnd();
        }
        protected override void OnEnd()
        {
            // OnEnd resets and drops the subtree, so OnUpdate reports Running until OnStart builds
            // a new one.
            if (rootNode != null)
                rootNode.Reset();
            rootNode = null;
        }
        protected override BTreeState OnUpdate()
        {
            if (rootNode != null)
            {
                return rootNode.Update();
            }

            return BTreeState.Running;
        }
    }

    //匹配袜子
    private class PairSocksAction : ActionNode {

        /// <summary>
        /// PairSocksAction lets the player drag any sock in socksDict onto its partner; a match
        /// hides the dragged sock and folds the partner through FlodSocksAction. Dragging is locked
        /// while foldTran is set, so one pair folds at a time, and the action succeeds once pairNum
        /// equals the number of pairs.
        /// </summary>
        private PairClothTaskInfo clothTaskInfo;
        private Transform dragTran;
        //与拖拽袜子配对的袜子
        private Transform matchedTran;
        //已经拖拽到匹配点的袜子数量
        private int pairNum = 0;
        //拖拽的袜子是否匹配
        private bool matched;
        //折叠袜子
        private Transform foldTran;
        //拖拽物体原始位置
        private Vector3 oldDragTranPos;
        //折叠袜子节点
        private PairClothTask.FlodSocksAction foldNode;
        public PairSocksAction(MyBehaviorTree behaviorTree, PairClothTaskInfo clothTaskInfo) : base(behaviorTree)
        {
            this.clothTaskInfo = clothTaskInfo;
        }
        protected override void OnStart()
        {
            // Syncs clothTaskInfo.topCamera at start; OnEnd disables it again.
            TopCamera.SyncTopCamerInfo(clothTaskInfo.topCamera);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
            // Handlers go on both socks of every pair, and SetDragHandler turns their pair
            // colliders on because the handlers are non-null.
            SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);

            clothTaskInfo.dragPlaneForFold.gameObject.SetActive(true);

            // These locals shadow the fields of the same names, so the fields stay untouched; only
            // the first pair that enumeration yields is handed to the guide.
            Transform dragTran = null, matchedTran = null;
            foreach (var value in clothTaskInfo.socksDict)
            {
                dragTran = value.Key;
                matchedTran = value.Value;
                break;
            }
            clothTaskInfo.checkGuideTouch.gameObject.SetActive(true);
            clothTaskInfo.checkGuideTouch.SetCheckHandler(dragTran, matchedTran, null);
            // The guide's GraphicRaycaster stays off until the first drag begins, when OnBeginDrag
            // hides the guide and turns it back on.
            clothTaskInfo.checkGuideTouch.GetComponentInChildren<GraphicRaycaster>().enabled = false;
        }
        protected override void OnReset()
        {
            OnEnd();
        }
        protected override void OnEnd()
        {
            // OnEnd undoes OnStart and raises PairActionEnd, which is how DogPairAction learns
            // pairing is over; OnReset runs the same code, so resetting this node raises that flag
            // too.
            clothTaskInfo.topCamera.enabled = false;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            SetDragHandler(null, null, null);

            clothTaskInfo.dragPlaneForFold.gameObject.SetActive(false);

            GetBlackboard().SetData(PairClothTask.DogPairAction.PairActionEnd, true);
        }
        protected override BTreeState OnUpdate()
        {
            // The current fold is ticked from here rather than added to a tree; foldNode keeps
            // referring to the last fold after it completes.
            if (foldNode != null)
            {
                foldNode.Update();
            }

            // pairNum grows only in the fold callback, so with two pairs the action succeeds after
            // the second fold finishes, not when the second match is made.
            if (clothTaskInfo.socksDict.Count == pairNum)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void SetDragHandler(EventInterface.EventHandler beginHandler, EventInterface.EventHandler dragHandler, EventInterface.EventHandler endDragHandler)
        {
            foreach (var value in clothTaskInfo.socksDict)
            {
                var sock1 = value.Key.GetComponent<ClothSocksInterface>();
                sock1.SetDragHandler(beginHandler, dragHandler, endDragHandler);
                var sock2 = value.Value.GetComponent<ClothSocksInterface>();
                sock2.SetDragHandler(beginHandler, dragHandler, endDragHandler);
                // Any non-null handler counts as enabling: colliders go on with handlers and off
                // when all three are null.
                if (beginHandler != null || dragHandler != null || endDragHandler != null)
                {
                    UnityEngine.Debug.Log(sock1.name);
                    sock1.SetPairCollider(true);
                    sock2.SetPairCollider(true);
                }
                else
                {
                    sock1.SetPairCollider(false);
                    sock2.SetPairCollider(false);
                }

            }
        }

        private void OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // Drags are ignored while a fold is in progress; foldTran is set on a match and
            // cleared in the fold callback.
            if (foldTran == null)
            {
                clothTaskInfo.checkGuideTouch.gameObject.SetActive(false);
                clothTaskInfo.checkGuideTouch.GetComponentInChildren<GraphicRaycaster>().enabled = true;

                // Each dictionary entry is a key and value transform forming a pair; whichever
                // side was grabbed becomes dragTran and the other becomes matchedTran.
                foreach (var value in clothTaskInfo.socksDict)
                {
                    if (value.Key == obj.transform)
                    {
                        dragTran = obj.transform;
                        matchedTran = value.Value;
                        break;
                    }
                    else if (value.Value == obj.transform)
                    {
                        dragTran = obj.transform;
                        matchedTran = value.Key;
                        break;
                    }
                }

                if (dragTran != null)
                {
                    // The dragged sock is moved to TopCameraLayer for the drag; an unmatched
                    // release or a match puts it back on ClearUpLayer.
                    Utility.SetLayer(dragTran.gameObject, LayerInfo.TopCameraLayer, true);
                    // PairClothTaskWaZiHuXi is added to the partner only once and then just
                    // enabled or disabled, so repeated drags reuse the same component.
                    if (!matchedTran.GetComponent<PairClothTaskWaZiHuXi>())
                    {
                        matchedTran.gameObject.AddComponent<PairClothTaskWaZiHuXi>();
                    }
                    matchedTran.GetComponent<PairClothTaskWaZiHuXi>().enabled = true;

                    oldDragTranPos = dragTran.position;

                    // IsDragPair tells DogPairAction a drag is underway; an unmatched release sets
                    // it back to false.
                    GetBlackboard().SetData(PairClothTask.DogPairAction.IsDragPair, true);
                }

            }
        }
        private void OnDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (foldTran == null && dragTran != null)
            {
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hitInfo;
                // Hits on DragLayerMask move the sock; when the ray misses, the sock stays put and
                // the match check below still runs.
                if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    dragTran.position = hitInfo.point;
                }
            }

            // The match check runs on every drag event, so a pair completes mid-drag as soon as
            // the pointer is over the partner.
            _OnEndDragNode(data);
        }
        private void OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (foldTran == null && dragTran != null)
            {
                GetBlackboard().SetData(PairClothTask.DogPairAction.IsDragPair, false);
                // An unmatched release restores the sock, stops the partner's component and adds
                // one to fNum; three failed releases leave fNum at 3 in DataJson. After a match
                // dragTran is already null, so none of this runs.
                if (!matched)
                {
                    matchedTran.GetComponent<PairClothTaskWaZiHuXi>().enabled = false;
                    dragTran.position = oldDragTranPos;
                    var json = bTree.GetBlackboard().GetData<JsonData>("DataJson", null);
                    json["fNum"] = (int)json["fNum"] + 1;
                }
                Utility.SetLayer(dragTran.gameObject, LayerInfo.ClearUpLayer, true);
                dragTran = null;
                matchedTran = null;
            }
        }

        private void _OnEndDragNode(PointerEventData data)
        {
            if (foldTran == null && dragTran != null)
            {
                matched = false;
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hitInfo;
                // The ray over ClearUpLayerMask must hit a child of matchedTran, since the hit's
                // parent is compared, not matchedTran itself.
                if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask)
                    && (hitInfo.transform.parent == matchedTran))
                {
                    matched = true;
                    matchedTran.GetComponent<PairClothTaskWaZiHuXi>().enabled = false;
                }

                if (matched)
                {
                    EffectSound.PlaySound(SoundName.good);

                    //设置数据布娃娃
                    dragTran.gameObject.SetActive(false);

                    // foldTran locks out further drags until the FlodSocksAction callback clears
                    // it; the partner renders on TopCameraLayer during the fold.
                    foldTran = matchedTran;
                    Utility.SetRenderLayer(foldTran.gameObject, LayerInfo.TopCameraLayer, true);

                    // PairNum is published before the fold is created so its guide can tell the
                    // first pair, 0, from later ones.
                    GetBlackboard().SetData("PairNum", pairNum);
                    foldNode = new PairClothTask.FlodSocksAction(
                        bTree,
                        clothTaskInfo,
                        foldTran,
                         () => {
                             Utility.SetRenderLayer(foldTran.gameObject, LayerInfo.ClearUpLayer, true);
                             pairNum++;
                             foldTran = null;
                         }
                    );



                    // PairSuccess ends the dog's run-and-wait phase in DogPairAction, which clears
                    // it again.
                    GetBlackboard().SetData(PairClothTask.DogPairAction.PairSuccess, true);
                    //匹配散落的袜子
                    Utility.SetLayer(dragTran.gameObject, LayerInfo.ClearUpLayer, true);
                    dragTran = null;
                    matchedTran = null;
                }
            }
        }
    }

    /// <summary>
    /// Drives the dog from blackboard flags raised by the pairing steps: it waits at dogPosInfo1
    /// until a drag starts, runs a looping path until a pair is made, returns and waits for a fold,
    /// waits for a drop onto the hand, and after 2 seconds resets to go again. It succeeds only
    /// when PairSocksAction.OnEnd raises PairActionEnd.
    /// </summary>
    private class DogPairAction : ActionNode {
        /// <summary>
        /// Blackboard keys shared with PairSocksAction, FlodSocksAction and HandAction; flags this
        /// action reacts to are set back to false when consumed, so each event triggers one
        /// reaction.
        /// </summary>
        public static string PairActionEnd = "PairActionEnd";
        public static string PairSuccess = "PairSuccess";
        public static string IsDragPair = "IsDragPair";
        public static string FoldSuccess = "FoldSuccess";
        public static string DragSuccess = "DragSuccess";
        private ParentNode rootNode;
        private PairClothTaskInfo clothTaskInfo;
        public DogPairAction(MyBehaviorTree behaviorTree, PairClothTaskInfo clothTaskInfo) : base(behaviorTree)
        {
            this.clothTaskInfo = clothTaskInfo;
        }
        protected override void OnStart()
        {
            rootNode = new SequenceNode(bTree);

            Animator dogAnimator = clothTaskInfo.dogTran.GetComponent<Animator>();

            {
                SequenceNode movetask1 = new SequenceNode(bTree);
                // When the dog is within 0.1 of dogPosInfo1, as after the story variant's snap,
                // the run is left out and only the snap below places it.
                float dis = Vector3.Distance(clothTaskInfo.dogTran.position, clothTaskInfo.dogPosInfo1.position);
                if (dis > 0.1)
                {
                    // Three points: start, the midpoint of start and target, and the target.
                    MoveForwardAction moveAct = new MoveForwardAction(bTree, clothTaskInfo.dogTran, new Vector3[] { clothTaskInfo.dogTran.position, (clothTaskInfo.dogTran.position + clothTaskInfo.dogPosInfo1.position) / 2, clothTaskInfo.dogPosInfo1.position }, moveSpeed);
                    moveAct.SetStartHandler((node, args) => {
                        dogAnimator.Play(DogAnim.A_Run);
                    });



                    movetask1.AddNode(moveAct);
                }

                ActionNode dogMovetask1 = new ActionNode(bTree);

                // Snaps the dog exactly onto dogPosInfo1's position, rotation and scale after any
                // run.
                dogMovetask1.SetEndHandler((node, args) => {
                    clothTaskInfo.dogTran.position = clothTaskInfo.dogPosInfo1.position;
                    clothTaskInfo.dogTran.eulerAngles = clothTaskInfo.dogPosInfo1.eulerAngles;
                    clothTaskInfo.dogTran.localScale = ScaleAction.GetLocalEndScale(clothTaskInfo.dogTran, clothTaskInfo.dogPosInfo1.lossyScale);
                });
                movetask1.AddNode(dogMovetask1);

                ActionNode dogIdletask1 = new ActionNode(bTree);

                dogIdletask1.SetEndHandler((node, args) => {
                    dogAnimator.Play(DogAnim.B_Cry);
                });
                movetask1.AddNode(dogIdletask1);

                ActionNode dog_checkDragNode = new ActionNode(bTree, (node, args) => {
                    // Holds the dog here until a sock drag begins.
                    if (node.GetBlackboard().GetData<bool>(IsDragPair, false))
                    {
                        return BTreeState.Success;
                    }
                    return BTreeState.Running;
                });
                movetask1.AddNode(dog_checkDragNode);

                rootNode.AddNode(movetask1);
            }

            //停下来一会儿，片刻后继续前行
            {
                // Runs from dogPosInfo1 through the midpoint to the first point of dogSplineInfo1,
                // where the looping path starts.
                MoveForwardAction firstMoveAct = new MoveForwardAction(bTree, clothTaskInfo.dogTran, new Vector3[]
                {
                    clothTaskInfo.dogPosInfo1.position,
                    (clothTaskInfo.dogPosInfo1.position+ clothTaskInfo.dogSplineInfo1.pathTran[0].position)/2,
                    clothTaskInfo.dogSplineInfo1.pathTran[0].position }, moveSpeed);
                firstMoveAct.SetStartHandler((node, args) => {
                    dogAnimator.Play(DogAnim.A_Run);

                });
                rootNode.AddNode(firstMoveAct);
            }

            {

                string waitActName = "RunTimeAct";
                string runActName = "RunLoopAct";
                // Three children run together: a 5-second wait, a loop over dogSplineInfo1, and a
                // checker that ends the phase on PairSuccess or resets the whole dog action when
                // the wait runs out with no drag in progress.
                ParallelAndNode parallelNode = new ParallelAndNode(bTree);
                WaitTimeAction waitAct1 = new WaitTimeAction(bTree, 5);
                waitAct1.name = waitActName;
                parallelNode.AddNode(waitAct1);

                ActionNode runAct = new ActionNode(
                    bTree,
                    (node, args) => {
                        // actionArgs true is the stop signal written by checkPickSocksNode.
                        if ((bool)args)
                        {
                            return BTreeState.Success;
                        }
                        MoveForwardAction firstMoveAct = node.startArgs as MoveForwardAction;

                        // The inner move is reset whenever it reaches its end, so the dog keeps
                        // running the spline for as long as this node runs.
                        if (firstMoveAct.Update() == BTreeState.Success)
                        {
                            firstMoveAct.Reset();
                        }
                        return BTreeState.Running;
                    }
                );
                runAct.SetStartHandler((node, args) => {
                    dogAnimator.Play(DogAnim.A_Run);
                    node.actionArgs = false;

                    // A fresh MoveForwardAction is kept in startArgs on each start; the reset and
                    // end handlers reset it.
                    node.startArgs = new MoveForwardAction(bTree, clothTaskInfo.dogTran, clothTaskInfo.dogSplineInfo1.GetPathArr(), moveSpeed);
                });
                runAct.SetResetHandler((node, args) => {
                    MoveForwardAction firstMoveAct = node.startArgs as MoveForwardAction;
                    if (firstMoveAct != null)
                    {
                        firstMoveAct.Reset();
                    }
                });
                runAct.SetEndHandler((node, args) => {
                    MoveForwardAction firstMoveAct = node.startArgs as MoveForwardAction;
                    firstMoveAct.Reset();
                });
                runAct.name = runActName;
                parallelNode.AddNode(runAct);

                ActionNode checkPickSocksNode = new ActionNode(
                    bTree,
                    (node, args) => {
                        // On PairSuccess the flag is cleared, the run loop is told to stop and the
                        // wait's time is set to 0 so it can complete, letting all three children
                        // finish.
                        if (node.GetBlackboard().GetData<bool>(PairSuccess, false))
                        {
                            node.GetBlackboard().SetData(PairSuccess, false);

                            ActionNode runActLoop = parallelNode.GetChildrenNode(runActName) as ActionNode;
                            runActLoop.actionArgs = true;

                            WaitTimeAction wait = args as WaitTimeAction;
                            wait.time = 0;
                            
                            return BTreeState.Success;
                        }
                        else
                        {
                            // startArgs records that a drag was seen; on the first tick without a
                            // drag afterwards the wait is reset, so the 5-second countdown
                            // restarts at each release, e.g. a release at second 3 means the dog
                            // waits until second 8.
                            if(node.GetBlackboard().GetData<bool>(IsDragPair, false))
                            {
                                node.startArgs = true;
                            }
                            else
                            {
                                var wait = args as WaitTimeAction;
                                if((bool)node.startArgs)
                                {
                                    node.startArgs = false;
                                    wait.Reset();
                                }

                                if (wait.curState == BTreeState.Success)
                                {
                                    // Reset() here is DogPairAction's own, whose OnReset resets
                                    // rootNode, sending the dog back to its first step when 5
                                    // seconds pass with no drag and no pair.
                                    Reset();
                                }
                            }



                        }
                        return BTreeState.Running;
                    }
                );

                checkPickSocksNode.SetStartHandler((node, args) => {
                    node.actionArgs = parallelNode.GetChildrenNode(waitActName);
                    // startArgs begins as true, so the first tick without a drag also resets the
                    // wait.
                    node.startArgs = true;
                });

                parallelNode.AddNode(checkPickSocksNode);

                rootNode.AddNode(parallelNode);
            }

            SequenceNode fold_or_drag_pairRoot = new SequenceNode(bTree);
            {
                // The zero points are placeholders: the start handler rebuilds moveArr from the
                // dog's position at that moment, since it can be anywhere on the loop.
                MoveForwardAction backWay = new MoveForwardAction(bTree, clothTaskInfo.dogTran, new Vector3[]
                {
                    Vector3.zero,
                    Vector3.zero ,
                    Vector3.zero},
                    moveSpeed);
                //返回，连续两次卡尼
                backWay.SetStartHandler((node, args) => {
                    dogAnimator.Play(DogAnim.A_Run);
                    backWay.moveArr = new Vector3[] {
                        clothTaskInfo.dogTran.position,
                        (clothTaskInfo.dogTran.position + clothTaskInfo.dogPosInfo1.position)/2,
                        clothTaskInfo.dogPosInfo1.position
                    };
                });
                fold_or_drag_pairRoot.AddNode(backWay);
            }

            {
                ActionNode dogMovetask2 = new ActionNode(bTree);

                dogMovetask2.SetEndHandler((node, args) => {
                    clothTaskInfo.dogTran.position = clothTaskInfo.dogPosInfo1.position;
                    clothTaskInfo.dogTran.eulerAngles = clothTaskInfo.dogPosInfo1.eulerAngles;
                    clothTaskInfo.dogTran.localScale = ScaleAction.GetLocalEndScale(clothTaskInfo.dogTran, clothTaskInfo.dogPosInfo1.lossyScale);
                });
                fold_or_drag_pairRoot.AddNode(dogMovetask2);

                ActionNode dogIdletask2 = new ActionNode(bTree);

                dogIdletask2.SetEndHandler((node, args) => {
                    dogAnimator.Play(DogAnim.B_Cry);
                });
                fold_or_drag_pairRoot.AddNode(dogIdletask2);
            }
            {
                ActionNode dog_checkFoldNode = new ActionNode(bTree, (node, args) => {
                    // FoldSuccess comes from FlodSocksAction's guide step; the dog barks and paws
                    // once the guide is done.
                    if (node.GetBlackboard().GetData<bool>(FoldSuccess, false))
                    {
                        node.GetBlackboard().SetData(FoldSuccess, false);
                        EffectSound.PlaySound(SoundName.pet_dogwangwang);
                        dogAnimator.Play(DogAnim.B_Paw);
                        return BTreeState.Success;

                    }

                    return BTreeState.Running;
                });
                fold_or_drag_pairRoot.AddNode(dog_checkFoldNode);
            }
            rootNode.AddNode(fold_or_drag_pairRoot);

            ActionNode dog_checkDragNode1 = new ActionNode(bTree, (node, args) => {
                // DragSuccess comes from HandAction when the sock is dropped on the hand's target.
                if (node.GetBlackboard().GetData<bool>(DragSuccess, false))
                {
                    node.GetBlackboard().SetData(DragSuccess, false);
                    EffectSound.PlaySound(SoundName.pet_doghaha);
                    dogAnimator.Play(DogAnim.B_Sit_High);
                    return BTreeState.Success;

                }

                return BTreeState.Running;
            });
            rootNode.AddNode(dog_checkDragNode1);

            WaitTimeAction waitAct2 = new WaitTimeAction(bTree, 2);
            rootNode.AddNode(waitAct2);
            //清空卡尼

            ActionNode EndWayNode = new ActionNode(bTree);

            // Resetting from the last step starts the dog sequence over for the next pair; it
            // stops only when OnUpdate sees PairActionEnd.
            EndWayNode.SetEndHandler((node, args) => {
                Reset();
            });
            rootNode.AddNode(EndWayNode);
        }
        protected override void OnReset()
        {
            OnEnd();
        }
        protected override void OnEnd()
        {
            if (rootNode != null)
            {
                rootNode.Reset();
            }
        }
        protected override BTreeState OnUpdate()
        {
            // The subtree's state is ignored; success depends only on PairActionEnd, which is
            // cleared so a later run starts from false.
            if (rootNode != null)
            {
                rootNode.Update();
            }
            if (GetBlackboard().GetData<bool>(PairActionEnd, false))
            {
                GetBlackboard().SetData(PairActionEnd, false);
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }

    /// <summary>
    /// Lets the player drag each folded sock from clothOkParent onto dragEndTran, placing it at the
    /// next slot of placeOkPosInfoArr and nodding after each placement. The first drag also starts
    /// a camera switch built by CreateSwitchNode; the action succeeds when foldList is empty.
    /// </summary>
    private class PlaceSocksAction : ActionNode {
        private PairClothTaskInfo clothTaskInfo;
        //摆放完成的袜子
        List<Transform> foldList;
        //拖拽的袜子
        private Transform dragTran;
        //拖拽物体原始位置
        private Vector3 oldDragTranPos;
        private Vector3 oldEulerAngles;
        private Vector3 oldLocalScale;
        private Vector3 gapNum;
        //是否匹配
        private bool matched;
        //放置的袜子的数量
        private int placeNum;
        //NPC行为
        Animator charAnimator;
        ParentNode charNode;

        //镜头切换行为
        ParentNode switchNode;
        public PlaceSocksAction(MyBehaviorTree behaviorTree, PairClothTaskInfo clothTaskInfo) : base(behaviorTree)
        {
            this.clothTaskInfo = clothTaskInfo;
            charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();
        }
        protected override void OnStart()
        {
            TopCamera.SyncTopCamerInfo(clothTaskInfo.topCamera);
            // foldList is filled from clothOkParent's children in child order at start, after
            // switchManToGirlNode moved the folded socks there.
            foldList = new List<Transform>();
            //存储摆放后的袜子
            for (int i = 0; i < clothTaskInfo.clothOkParent.childCount; i++)
            {
                Transform t = clothTaskInfo.clothOkParent.GetChild(i);
                foldList.Add(t);
            }

            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
            SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            clothTaskInfo.dragPlaneForPlace.gameObject.SetActive(true);
            // dragEndTran is synced once here; the parallel step after this action keeps syncing
            // it while the drawer closes.
            PairClothTask.SyncChouTiPosInfo(clothTaskInfo.dragEndTran);
            charNode = new SequenceNode(bTree);
            // charNode starts marked Success; _OnEndDragNode resets it after each placement so the
            // nod sequence can run.
            charNode.curState = BTreeState.Success;
            WaitTimeAction waitTimeAction = new WaitTimeAction(bTree, 0.5f);
            waitTimeAction.SetStartHandler((node, args) => {
                charAnimator.Play(DaTouErZiAnim.DianTou);
                // The bool set with the nod is cleared by playDaiJi once the DaiJiZhaYan state has
                // played through once.
                charAnimator.SetBool(DaTouErZiAnim.Param_ToDaiJiZhaYan, true);
            });
            charNode.AddNode(waitTimeAction);

            ActionNode playDaiJi = new ActionNode(bTree, (node, args) => {
                var charClip = charAnimator.GetCurrentAnimatorStateInfo(0);
                if (charClip.normalizedTime > 1.0f
                    && charClip.IsName(DaTouErZiAnim.DaiJiZhaYan))
                {
                    charAnimator.SetBool(DaTouErZiAnim.Param_ToDaiJiZhaYan, false);
                    return BTreeState.Success;

                }

                return BTreeState.Running;
            });
            charNode.AddNode(playDaiJi);
        }
        protected override void OnReset()
        {
            OnEnd();
        }
        protected override void OnEnd()
        {
            clothTaskInfo.topCamera.enabled = false;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            SetDragHandler(null, null, null);
            clothTaskInfo.dragPlaneForPlace.gameObject.SetActive(false);
        }
        protected override BTreeState OnUpdate()
        {
            // Both subtrees are ticked here rather than by the tree; switchNode exists only from
            // the first drag on.
            charNode.Update();
            if (switchNode != null)
            {
                switchNode.Update();
            }

            // Each placement removes a sock from foldList, so with two folded socks the action
            // succeeds after the second drop.
            if (foldList.Count == 0)
            {
                return BTreeState.Success;
            }

            return BTreeState.Running;
        }
        private void SetDragHandler(EventInterface.EventHandler beginHandler, EventInterface.EventHandler dragHandler, EventInterface.EventHandler endDragHandler)
        {
            //两个拖拽袜子的拖拽
            for (int i = 0; i < foldList.Count; i++)
            {
                Transform t = foldList[i];
                EventInterface ei = t.GetComponent<EventInterface>();
                ei.SetDragHandler(beginHandler, dragHandler, endDragHandler);
            }
        }
        private void OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // Only socks still in foldList can be dragged; placed ones were removed.
            foreach (Transform t in foldList)
            {
                if (t == obj.transform)
                {
                    dragTran = t;
                    break;
                }
            }
            if (dragTran != null)
            {
                // On the first drag only, the camera switch is created and the grabbed sock is
                // snapped to the placePosInfoArr child with the same index as its place under
                // clothOkParent; the switch node's last step snaps the others.
                if (switchNode == null)
                {
                    switchNode = CreateSwitchNode();

                    for (int i = 0; i < clothTaskInfo.clothOkParent.childCount; i++)
                    {
                        Transform child = clothTaskInfo.clothOkParent.GetChild(i);
                        if (dragTran == child)
                        {
                            Transform info = clothTaskInfo.placePosInfoArr.GetChild(i);
                            dragTran.position = info.position;
                            dragTran.eulerAngles = info.eulerAngles;
                            dragTran.localScale = info.localScale;
                            break;
                        }
                    }
                }

                Utility.SetLayer(dragTran.gameObject, LayerInfo.TopCameraLayer, true);

                // The pose is captured after that snap, so an unmatched release returns the sock
                // to its place slot.
                oldDragTranPos = dragTran.position;
                oldEulerAngles = dragTran.eulerAngles;
                oldLocalScale = dragTran.localScale;
                EventInterface ei = dragTran.GetComponentInChildren<EventInterface>();
                gapNum = Vector3.zero;
            }
        }
        private void OnDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (dragTran != null)
            {
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hitInfo;
                if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    // gapNum is zero, so the sock sits right at the hit point.
                    dragTran.position = hitInfo.point + gapNum;
                }
                // Placement is checked on each drag event, so a sock is placed as soon as the
                // pointer is over dragEndTran.
                _OnEndDragNode(data);
            }
        }
        private void OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (!matched)
            {
                // Unmatched: position, rotation and scale go back to the values saved in
                // OnBeginDrag.
                dragTran.position = oldDragTranPos;
                dragTran.eulerAngles = oldEulerAngles;
                dragTran.localScale = oldLocalScale;
            }
            Utility.SetLayer(dragTran.gameObject, LayerInfo.ClearUpLayer, true);

            dragTran = null;
        }
        private void _OnEndDragNode(PointerEventData data)
        {
            //检查是否匹配
            matched = false;
            Ray ray1 = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hitinfo1;
            // The ray must hit dragEndTran itself on InteractTaskLayerMask, which is why that
            // transform is kept synced to the drawer.
            if (Physics.Raycast(ray1, out hitinfo1, Camera.main.farClipPlane, (int)LayerInfo.InteractTaskLayerMask)
                && hitinfo1.transform == clothTaskInfo.dragEndTran)
            {
                matched = true;
            }

            if (matched)
            {
                // Slot placeNum is read before the sock becomes a child of placeOkPosInfoArr;
                // placed socks are appended after the slot markers, so with three markers the
                // second sock still gets marker GetChild(1) though the first sock is now the
                // fourth child. placeOkPosInfoArr needs at least as many slots as there are socks.
                Transform info = clothTaskInfo.placeOkPosInfoArr.GetChild(placeNum);
                dragTran.SetParent(clothTaskInfo.placeOkPosInfoArr);
                dragTran.position = info.position;
                dragTran.eulerAngles = info.eulerAngles;
                dragTran.localScale = ScaleAction.GetLocalEndScale(dragTran, info.lossyScale);
                foldList.Remove(dragTran);

                dragTran.GetComponent<EventInterface>().SetDragHandler();
                placeNum++;
                // Resetting charNode replays the nod after each placement.
                charNode.Reset();
                Utility.SetLayer(dragTran.gameObject, LayerInfo.ClearUpLayer, true);
                dragTran = null;
            }
        }

        /// <summary>
        /// Builds the one-time switch that OnUpdate ticks: detach clothOkParent from the character,
        /// move the camera, set the character idle, and snap every sock not being dragged onto its
        /// place marker.
        /// </summary>
        private ParentNode CreateSwitchNode()
        {
            ParentNode rootNode = new SequenceNode(bTree);

            ActionNode socksMoveNode = new ActionNode(bTree);
            socksMoveNode.SetEndHandler((node, arg) => {
                // Parenting clothOkParent back under the task info object detaches the folded
                // socks from the character's bone, where switchManToGirlNode attached them.
                clothTaskInfo.clothOkParent.SetParent(clothTaskInfo.transform);
            });
            rootNode.AddNode(socksMoveNode);

            //镜头切换
            ParallelOrNode cameraNode = new ParallelOrNode(bTree);
            // This child only returns Running, keeping the top camera synced during the move, so
            // this branch can end only through the camera move.
            ActionNode syncTopCameraNode = new ActionNode(bTree, (node, args) => {
                TopCamera.SyncTopCamerInfo(clothTaskInfo.topCamera);
                return BTreeState.Running;
            });
            cameraNode.AddNode(syncTopCameraNode);

            CameraViewInfo[] pathInfoArr = new CameraViewInfo[2];
            CameraViewInfo pathInfo1 = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_1").GetComponent<CameraViewInfo>();
            CameraViewInfo pathInfo2 = GameObject.Find("/PairSocks/Fang_ZheDieYiFu_2").GetComponent<CameraViewInfo>();
            // A 1-second move from the Fang_ZheDieYiFu_1 camera to the Fang_ZheDieYiFu_2 one;
            // switchRightCamera later moves it back.
            MoveCameraAction switchCamera = new MoveCameraAction(bTree, Camera.main.transform, pathInfo1.camera, pathInfo2.camera, 1);
            cameraNode.AddNode(switchCamera);

            rootNode.AddNode(cameraNode);

            ActionNode charWaitNode = new ActionNode(bTree);
            charWaitNode.SetEndHandler((node, arg) => {
                Animator charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();
                charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);
            });
            rootNode.AddNode(charWaitNode);

            //其他节点恢复初始位置
            ActionNode dragNode = new ActionNode(bTree);
            dragNode.SetEndHandler((node, arg) => {
                for (int i = 0; i < clothTaskInfo.clothOkParent.childCount; i++)
                {
                    Transform child = clothTaskInfo.clothOkParent.GetChild(i);
                    // dragTran is read when this step ends, so the sock held at that moment keeps
                    // its pose; placePosInfoArr needs a child for each index under clothOkParent.
                    if (dragTran != child)
                    {
                        Transform info = clothTaskInfo.placePosInfoArr.GetChild(i);
                        child.position = info.position;
                        child.eulerAngles = info.eulerAngles;
                        child.localScale = ScaleAction.GetLocalEndScale(child, info.lossyScale);
                    }
                }
            });

            rootNode.AddNode(dragNode);

            return rootNode;
        }
    }
}
