/*
 * Builds the behavior trees for a book-tidying task. CreateArrangeBooksTask and
 * CreateArrangeBooksStoryTask each switch to the Camera_Juqing1 view and block touch input. Their
 * root sequence then instantiates the ArrangeBooksTaskInfo asset and, in a second action, builds
 * an inner subtree from ArrangeBooksTaskInfo.Instance and updates it every tick until it finishes.
 * Each inner subtree ends in the same tidy phase: a parallel of ClickDropOut and NeatenBookNode,
 * which both wait on the shared isTidyOver flag. Looping background music starts with the tree and
 * stops when it completes.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using Debugger = UnityEngine.Debug;
using LuaFramework;
using LuaInterface;
using UnityEngine;

public class ArrangeBooksTask
{
    /// <summary>
    /// Plain task subtree: a view transition that enables interaction when it ends, then the tidy
    /// phase. The sequence finishes once both parallel children succeed, which for both means
    /// isTidyOver is true.
    /// </summary>
    public static ParentNode CreateArrangeBooksInternalTask(MyBehaviorTree bTree, ArrangeBooksTaskInfo clothTaskInfo)
    {
        SequenceNode realyRoom = new SequenceNode(bTree);
        Animator playerAni = clothTaskInfo.playerIsDaTou.GetComponent<Animator>();
        Animator dogAni = clothTaskInfo.gameDog.GetComponent<Animator>();

        #region 镜头切换1

        SequenceNode viewNode = new SequenceNode(bTree);
        // Polls the transition each tick and returns Running while UISwitchView is still playing,
        // so the tidy phase cannot start until the transition is over.
        ActionNode actionNode2 = new ActionNode(bTree, (actionNode, obj) =>
        {
            if (UISwitchView.IsPlaying()) return BTreeState.Running;
            else return BTreeState.Success;
        }, null);
        actionNode2.SetStartHandler((node, obj) =>
        {
            // The ShowView callback moves the scene to the camera3Pos view and hides the dog.
            UISwitchView.ShowView(2, () =>
            {
                CameraViewInfo info =  clothTaskInfo.camera3Pos.GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(info);
                clothTaskInfo.gameDog.SetActive(false);
            });
        });

        // Interaction is enabled only at node end. Until then the NullMask set by the tree builder
        // keeps scene clicks blocked during the transition.
        actionNode2.SetEndHandler((node, obj) =>
        {
            // 设置镜头点击区域
            Utility.SetTouchMask(Camera.main, LayerInfo.InteractTaskLayerMask);
        });
        viewNode.AddNode(actionNode2);

        #endregion
        
        
        realyRoom.AddNode(viewNode);

        // The parallel node finishes only when both children have succeeded.
        ParallelAndNode pNode = new ParallelAndNode(bTree);
        ClickDropOut clothingCabinetsNode = new ClickDropOut(bTree, clothTaskInfo);
        pNode.AddNode(clothingCabinetsNode);
        
        NeatenBookNode neatenBookNode = new NeatenBookNode(bTree, clothTaskInfo);
        pNode.AddNode(neatenBookNode);
        
        realyRoom.AddNode(pNode);

        #region 任务结束再干什么
        
        ParallelAndNode endPNode = new ParallelAndNode(bTree);
        SequenceNode sNode2 = new SequenceNode(bTree);
        WaitTimeAction endAction = new WaitTimeAction(bTree, 0.2f);
        endAction.SetEndHandler((node, obj) =>
        {
            clothTaskInfo.endStar.SetActive(true);
        });
        sNode2.AddNode(endAction);
        
        #endregion
        
        endPNode.AddNode(sNode2);
        
        return realyRoom;
    }

    /// <summary>
    /// Tree for the normal task path, returned by ArrangeBooksTaskCreate.CreateTaskBTree.
    /// </summary>
    public static MyBehaviorTree CreateArrangeBooksTask()
    {
        CameraViewInfo info =  GameObject.Find("Camera/Camera_Juqing1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(info);
        // NullMask blocks scene clicks until a view-switch end handler restores
        // InteractTaskLayerMask.
        Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
        // 1.初始化行为树
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode Tynode = new SequenceNode(bTree);

        ActionNode actionNode = new ActionNode(bTree, null, null);
        actionNode.SetStartHandler((node, obj) =>
        {
            string pathName = "ArrangeBooksTaskInfo";
            string path = "Task/ArrangeTheBooks/" + pathName;
            GameObject pathInst = null;
            // pathInst is assigned only inside the callback, so the name assignment below needs
            // the callback to have run before LoadAssetSync returns. The one-element Type array
            // matches the single path.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path}, new Type[1], (resObjArr) =>
            {
                GameObject pathOriginal = resObjArr[0] as GameObject;
                pathInst = UnityEngine.Object.Instantiate(pathOriginal);
            });
            pathInst.name = pathName;
        });
        Tynode.AddNode(actionNode);
        // obj is expected to be the subtree that the start handler stores in actionArgs. Each tick
        // forwards that subtree's Update result, so this action lasts exactly as long as the
        // subtree.
        ActionNode actionNode1 = new ActionNode(bTree, (action, obj) =>
        {
            ParentNode node1 = obj as ParentNode;
            return node1.Update();
        }, null);

        actionNode1.SetStartHandler((node, obj) =>  
        {
            // The subtree is built at node start, not when the tree is created, so Instance is
            // read only after the first action has instantiated the loaded asset.
            ParentNode internalNode = CreateArrangeBooksInternalTask(bTree, ArrangeBooksTaskInfo.Instance);
            node.actionArgs = internalNode; 
        });
        
        Tynode.AddNode(actionNode1);

        bTree.SetRootNode(Tynode);

        // The music is looped on start and stopped on completion, whatever the final state is.
        bTree.AddStartHandler((tree) =>
        {
           EffectSound.PlaySound(SoundName.otherroommusic, true);
        });

        bTree.AddCompleteHandler((tree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        
        return bTree;
    }
    

    /// <summary>
    /// Story subtree with no transition. The handler given to Z_AddToNode switches to the
    /// camera3Pos view, hides the dog and the player, and enables interaction. The tidy phase
    /// follows, then a wait of 1 with no handler.
    /// </summary>
    public static ParentNode CreateArrangeBooksStoryInternalTask(MyBehaviorTree bTree, ArrangeBooksTaskInfo clothTaskInfo)
    {
        SequenceNode realyRoom = new SequenceNode(bTree);
        Animator playerAni = clothTaskInfo.playerIsDaTou.GetComponent<Animator>();
        Animator dogAni = clothTaskInfo.gameDog.GetComponent<Animator>();


        TaskMethod.GetInstance().Z_AddToNode(bTree,realyRoom, (node, obj) =>
        {
            // 镜头切换结束，开始任务
            CameraViewInfo info =  clothTaskInfo.camera3Pos.GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(info);
            clothTaskInfo.gameDog.SetActive(false);
            
            // 允许画面交互，镜头给入
            Utility.SetTouchMask(Camera.main, LayerInfo.InteractTaskLayerMask);
            
            playerAni.gameObject.SetActive(false);

        });

            
        ParallelAndNode pNode = new ParallelAndNode(bTree);
            ClickDropOut clothingCabinetsNode = new ClickDropOut(bTree, clothTaskInfo);
            pNode.AddNode(clothingCabinetsNode);
            
            NeatenBookNode neatenBookNode = new NeatenBookNode(bTree, clothTaskInfo);
            pNode.AddNode(neatenBookNode);
        
        realyRoom.AddNode(pNode);
        
        TaskMethod.GetInstance().Z_WaitTime(bTree, realyRoom, 1,null);

        return realyRoom;
    }

    /// <summary>
    /// Same outer tree as CreateArrangeBooksTask, but storyID picks the inner subtree. Null gives
    /// the story subtree, "0800001513" gives the plain task subtree, and "3813" gives the Story02
    /// subtree.
    /// </summary>
    public static MyBehaviorTree CreateArrangeBooksStoryTask(string storyID = null)
    {
        CameraViewInfo info =  GameObject.Find("Camera/Camera_Juqing1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(info);
        Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
        // 1.初始化行为树
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode Tynode = new SequenceNode(bTree);

        ActionNode actionNode = new ActionNode(bTree, null, null);
        actionNode.SetStartHandler((node, obj) =>
        {
            string pathName = "ArrangeBooksTaskInfo";
            string path = "Task/ArrangeTheBooks/" + pathName;
            GameObject pathInst = null;
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path}, new Type[1], (resObjArr) =>
            {
                GameObject pathOriginal = resObjArr[0] as GameObject;
                pathInst = UnityEngine.Object.Instantiate(pathOriginal);
            });
            pathInst.name = pathName;
        });
        Tynode.AddNode(actionNode);
        ActionNode actionNode1 = new ActionNode(bTree, (action, obj) =>
        {
            ParentNode node1 = obj as ParentNode;
            return node1.Update();
        }, null);

        actionNode1.SetStartHandler((node, obj) =>  
        {
            if (storyID != null) //如果是玩法剧情剧情走这里
            {
                // The IDs are compared as exact strings.
                if (storyID == "0800001513")
                {
                    ParentNode internalNode = CreateArrangeBooksInternalTask(bTree, ArrangeBooksTaskInfo.Instance);
                    node.actionArgs = internalNode;
                }
                else if (storyID == "3813")
                {
                    ParentNode internalNode = CreateArrangeBooksInternalStory02Task(bTree, ArrangeBooksTaskInfo.Instance);
                    node.actionArgs = internalNode;
                }
            }
            else //其他镜头走这
            {
                ParentNode internalNode = CreateArrangeBooksStoryInternalTask(bTree, ArrangeBooksTaskInfo.Instance);
                node.actionArgs = internalNode;
            }
        });
        
        Tynode.AddNode(actionNode1);

        bTree.SetRootNode(Tynode);

        bTree.AddStartHandler((tree) =>
        {
           EffectSound.PlaySound(SoundName.otherroommusic, true);
        });

        bTree.AddCompleteHandler((tree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        
        return bTree;
    }
    
    /// <summary>
    /// Longest story subtree. The camera glides between two points while book materials are
    /// randomised, and the player walks a path and turns toward camera2Pos. Speech and a
    /// head-scratch animation follow, then waits and the view transition into the tidy phase. It
    /// ends with a celebration of star effect, random voice line and idle animation running in
    /// parallel.
    /// </summary>
    public static ParentNode CreateArrangeBooksInternalStory02Task(MyBehaviorTree bTree, ArrangeBooksTaskInfo clothTaskInfo)
    {
        SequenceNode realyRoom = new SequenceNode(bTree);
        Animator playerAni = clothTaskInfo.playerIsDaTou.GetComponent<Animator>();
        Animator dogAni = clothTaskInfo.gameDog.GetComponent<Animator>();

        #region 镜头切换移动

        // 相机移动回中间
        MoveAction moveAction = new MoveAction(bTree, Camera.main.transform,
            new [] { clothTaskInfo.camera1Pos.position,clothTaskInfo.camera2Pos.position}, clothTaskInfo.cameraMoveSpeed, null, LeanTweenType.linear);
       
        // These setup steps run once, as the camera move begins: the dog sleep animation plays and
        // the book materials are randomised.
        moveAction.SetStartHandler((node, obj) =>
        {
            dogAni.Play(DogAnim.C_Sleep_ID);
            // 随机生成图书
            try
            {
                // Each step paints a pair of small books (i, i+1) and the matching big pair (i+8,
                // i+9) with the same material index. It then removes that index, so no two pairs
                // share a colour. Example: 16 books gives i = 0, 2, 4, 6, which paints small books
                // 0–7 and big books 8–15 with four of the six indices.
                for (int i = 0; i < clothTaskInfo.booksTrasform.Length - 8; i += 2)
                {
                    // The index is drawn from all remaining entries, starting at 0.
                    int number = UnityEngine.Random.Range(0, clothTaskInfo.numberIndex.Count);
                    clothTaskInfo.booksTrasform[i].GetComponent<MeshRenderer>().material =
                        clothTaskInfo.bookMat[clothTaskInfo.numberIndex[number]];
                    clothTaskInfo.booksTrasform[i + 1].GetComponent<MeshRenderer>().material =
                        clothTaskInfo.bookMat[clothTaskInfo.numberIndex[number]];
                    clothTaskInfo.booksTrasform[i + 8].GetComponent<MeshRenderer>().material =
                        clothTaskInfo.bookBigMat[clothTaskInfo.numberIndex[number]];
                    clothTaskInfo.booksTrasform[i + 9].GetComponent<MeshRenderer>().material =
                        clothTaskInfo.bookBigMat[clothTaskInfo.numberIndex[number]];

                    // Remove takes the value, not the position. Awake adds each value only once,
                    // so this removes exactly the drawn entry.
                    clothTaskInfo.numberIndex.Remove(clothTaskInfo.numberIndex[number]);
                }
            }
            catch (Exception)
            {
                // Any exception ends the loop early. Books already painted keep their new
                // materials, and the move still runs.
                Debug.Log("随机图书的材质数组越界");
            }
        });
        realyRoom.AddNode(moveAction);
        
        #endregion
        
        #region 大头二子移动
        
        // Walks the player along the spline's path points at playerMoveSpeed, playing the XingZou
        // animation.
        MoveForwardAction moveNode = new MoveForwardAction(bTree, clothTaskInfo.playerIsDaTou.transform,clothTaskInfo.movePositions.GetPathArr(),clothTaskInfo.playerMoveSpeed);
        
        moveNode.SetStartHandler((node, obj) =>
        {
            playerAni.Play(DaTouErZiAnim.XingZou);
        });
        
        realyRoom.AddNode(moveNode);
        
        // The target direction is left as zero here and filled in at start, because the player's
        // position is final only after the walk.
        ForwardAction playerRotateNode = new ForwardAction(bTree, clothTaskInfo.playerIsDaTou.transform,Vector3.zero,clothTaskInfo.playerRotateSped);
        playerRotateNode.SetStartHandler((node, obj) =>
        {
            // Points toward camera2Pos with y zeroed, so the turn stays in the horizontal plane.
            Vector3 forwardVector = clothTaskInfo.camera2Pos.transform.position - clothTaskInfo.playerIsDaTou.transform.position;
            forwardVector.y = 0;
            playerRotateNode.forward = forwardVector;
        });
        playerRotateNode.SetEndHandler((node,obj) =>
        {
            playerAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        
        realyRoom.AddNode(playerRotateNode);
        
        #endregion
        
        #region 并行

        SequenceNode sNode = new SequenceNode(bTree);
        // Two parallel branches: after 0.5 s the StoryJuQing07 speech plays, and after 1.2 s the
        // Naotou animation plays. Both must finish before the fixed 3 s wait.
        ParallelAndNode pNode = new ParallelAndNode(bTree);

        WaitTimeAction waitNode = new WaitTimeAction(bTree, 0.5f);
        waitNode.SetEndHandler((node, obj) =>
        {
            string str = "Stories/SJ5_LuYingZhiShi/SJ5_LuYingZhiShi_Sounds/SJ5_LuYingZhiShi_StoryJuQing07";
            TaskMethod.GetInstance().SetSpeakAndAudioSource(str,clothTaskInfo.playerIsDaTou.GetComponent<Animator>());
        });
        
        pNode.AddNode(waitNode);
        
        SequenceNode childNode = new SequenceNode(bTree);
        WaitTimeAction waitNode2 = new WaitTimeAction(bTree, 1.2f);
        childNode.AddNode(waitNode2);
        
        WaitTimeAction juQingAniNode = new WaitTimeAction(bTree, 1f);
        
        juQingAniNode.SetStartHandler((node, obj) =>  
        {
            AnimationClip clip = Utility.GetAnimatorClip(clothTaskInfo.playerIsDaTou.GetComponent<Animator>(),
                DaTouErZiAnim.Naotou);
            // Replaces the placeholder 1 s with the clip length plus 0.5 s. Example: a 2 s clip
            // waits 2.5 s. Play with layer -1 and normalized time 0 restarts the clip from its
            // beginning.
            juQingAniNode.time = clip.length + 0.5f;
            clothTaskInfo.playerIsDaTou.GetComponent<Animator>().Play(DaTouErZiAnim.Naotou,-1, 0);
        });
        juQingAniNode.SetEndHandler((node, obj) =>
        {
            // Sets the animator bool toDaiJiZhaYan only after the full clip-length wait.
            clothTaskInfo.playerIsDaTou.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
        });
        childNode.AddNode(juQingAniNode);
        
        pNode.AddNode(childNode);
        sNode.AddNode(pNode);
        
        WaitTimeAction waitNode4 = new WaitTimeAction(bTree, 3f);
        sNode.AddNode(waitNode4);
        realyRoom.AddNode(sNode);
        
        #endregion

        #region 视角切换
        SequenceNode viewNode = new SequenceNode(bTree);
        // 5 s pause after the speech section before the view transition starts.
        WaitTimeAction waitNode5 = new WaitTimeAction(bTree, 5f);
        viewNode.AddNode(waitNode5);
        ActionNode actionNode2 = new ActionNode(bTree, (actionNode, obj) =>
        {
            if (UISwitchView.IsPlaying()) return BTreeState.Running;
            else return BTreeState.Success;
        }, null);
        actionNode2.SetStartHandler((node, obj) =>
        {
            UISwitchView.ShowView(2, () =>
            {
                CameraViewInfo info =  clothTaskInfo.camera3Pos.GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(info);
                clothTaskInfo.gameDog.SetActive(false);
            });
        });

        actionNode2.SetEndHandler((node, obj) =>
        {
            // 设置镜头点击区域
            Utility.SetTouchMask(Camera.main, LayerInfo.InteractTaskLayerMask);
        });
        viewNode.AddNode(actionNode2);

        #endregion
        
        
        realyRoom.AddNode(viewNode);

        // Same tidy phase as the other subtrees. It finishes when isTidyOver is true.
        ParallelAndNode pNode2 = new ParallelAndNode(bTree);
        ClickDropOut clothingCabinetsNode = new ClickDropOut(bTree, clothTaskInfo);
        pNode2.AddNode(clothingCabinetsNode);
        
        NeatenBookNode neatenBookNode = new NeatenBookNode(bTree, clothTaskInfo);
        pNode2.AddNode(neatenBookNode);
        
        realyRoom.AddNode(pNode2);

        #region 任务结束再干什么
        // 2 s pause between the end of tidying and the celebration.
        WaitTimeAction taskEndNode = new WaitTimeAction(bTree, 2f);
        realyRoom.AddNode(taskEndNode);
        
        // Finishes when all three branches have finished: the star sequence (0.2 s, then 5 s with
        // the star_flash line), the random voice line and the idle animation.
        ParallelAndNode endPNode = new ParallelAndNode(bTree);
        SequenceNode sNode2 = new SequenceNode(bTree);
        WaitTimeAction endAction = new WaitTimeAction(bTree, 0.2f);
        endAction.SetEndHandler((node, obj) =>
        {
            clothTaskInfo.endStar.SetActive(true);
        });

        WaitTimeAction endAction2 = new WaitTimeAction(bTree, 5f);
        endAction2.SetStartHandler((node, obj) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.share_starflash,clothTaskInfo.playerIsDaTou.GetComponent<Animator>());
        });
        endAction2.SetEndHandler((node, obj) =>
        {
            clothTaskInfo.endStar.SetActive(false);
        });
        
        sNode2.AddNode(endAction);
        sNode2.AddNode(endAction2);
        
        endPNode.AddNode(sNode2);

        WaitTimeAction randomAudioAction = new WaitTimeAction(bTree, 1f);
        randomAudioAction.SetStartHandler((node, obj) =>
        {
            // Picks a random entry of taskOkArr and plays it at the camera position. The wait
            // becomes the clip length, but never less than 3 s. Example: a 1.8 s clip waits 3 s,
            // and a 4.2 s clip waits 4.2 s.
            string str = TaskManager.taskOkArr[UnityEngine.Random.Range(0, TaskManager.taskOkArr.Length)];
            AudioClip clip = SoundName.CreateAudioClip(str);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1);
            randomAudioAction.time = clip.length;
            if (randomAudioAction.time < 3f)
            {
                randomAudioAction.time = 3f;
            }
        });
        endPNode.AddNode(randomAudioAction);


        WaitTimeAction tempAction = new WaitTimeAction(bTree, 1f);
        tempAction.SetStartHandler((node, obj) =>
        {
            AnimationClip clip = Utility.GetAnimatorClip(clothTaskInfo.playerIsDaTou.GetComponent<Animator>(),
                DaTouErZiAnim.XiuXianDaiJi);
            // Waits the XiuXianDaiJi clip length plus 0.5 s, while the animator plays the clip
            // from its start at half speed.
            tempAction.time = clip.length + 0.5f;
            clothTaskInfo.playerIsDaTou.GetComponent<Animator>().speed = 0.5f;
            clothTaskInfo.playerIsDaTou.GetComponent<Animator>().Play(DaTouErZiAnim.XiuXianDaiJi,-1, 0);

        });
        endPNode.AddNode(tempAction);
        
        realyRoom.AddNode(endPNode);

        #endregion
        
        return realyRoom;
    }


    /// <summary>
    /// 点击丢弃图书
    /// </summary>
    private class ClickDropOut:ActionNode
    {
        /// <summary>
        /// Shared task info. Its isTidyOver decides when the node completes, and its slot arrays
        /// hold the books that can be dropped.
        /// </summary>
        private ArrangeBooksTaskInfo taskInfo;
        
        public ClickDropOut(MyBehaviorTree behaviorTree,ArrangeBooksTaskInfo info) : base(behaviorTree)
        {
            taskInfo = info;
        }

        /// <summary>
        /// The click handler is installed on start and cleared on end, so DoorOutBooks reacts to
        /// clicks only while this node is running.
        /// </summary>
        protected override void OnStart()
        {
            SetBooksClick(OnPointrClick);
        }
        
        protected override void OnEnd()
        {
            SetBooksClick(null);
        }

        /// <summary>
        /// Succeeds once isTidyOver is true. Until then it keeps the tidy parallel running.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (taskInfo.isTidyOver)
            {
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        }

        private void SetBooksClick(EventInterface.EventHandler eventHandler)
        {
            // DoorOutBooks is found by name on every call, so the object must exist and carry an
            // EventInterface.
            EventInterface eventInteraction = GameObject.Find("DoorOutBooks").GetComponent<EventInterface>();
            eventInteraction.SetClickHandler(eventHandler);
        }
        
        private void OnPointrClick(UnityEngine.GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
        {
            try
            {
                // A click on Doop01 drops from the small-book slots, Doop02 from the big-book
                // slots, and any other target does nothing. Slots are scanned from last to first,
                // and only the first occupied one is emptied before returning. Example: with slots
                // 0 and 2 filled, one click drops slot 2's book and the next drops slot 0's.
                if (data.pointerEnter.gameObject.name == "Doop01")
                {
                    for (int i = taskInfo.booksPutPosition.Length - 1; i >= 0; i--)
                    {
                        if (taskInfo.booksPutPosition[i].GetChildCount() > 0)
                        {
                            // The dropped book is reset in local position and scale, switched to
                            // physics with a backward push of 20, and moved to layer 12. It is
                            // reparented under taskInfo's first child, so the slot counts as empty
                            // on the next scan.
                            taskInfo.booksPutPosition[i].GetChild(0).localPosition = new Vector3(0.18f, 0, 0);
                            taskInfo.booksPutPosition[i].GetChild(0).localScale = Vector3.one;
                            taskInfo.booksPutPosition[i].GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
                            taskInfo.booksPutPosition[i].GetChild(0).GetComponent<Rigidbody>().AddForce(Vector3.back*20);
                            taskInfo.booksPutPosition[i].GetChild(0).gameObject.layer = 12;
                            taskInfo.booksPutPosition[i].GetChild(0).SetParent(taskInfo.transform.GetChild(0));
                            AudioClip clip= SoundName.CreateAudioClip(SoundName.taskbooksound_back);
                            AudioSource.PlayClipAtPoint(clip,Camera.main.transform.position);
                            return;
                        }
                    }
                }
                else if (data.pointerEnter.gameObject.name == "Doop02")
                {
                    for (int i = taskInfo.booksBigPutPosition.Length - 1; i >= 0; i--)
                    {
                        if (taskInfo.booksBigPutPosition[i].GetChildCount() > 0)
                        {
                            taskInfo.booksBigPutPosition[i].GetChild(0).localPosition = new Vector3(0.18f, 0, 0);
                            taskInfo.booksBigPutPosition[i].GetChild(0).localScale = Vector3.one;
                            taskInfo.booksBigPutPosition[i].GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
                            taskInfo.booksBigPutPosition[i].GetChild(0).GetComponent<Rigidbody>().AddForce(Vector3.back*20);
                            taskInfo.booksBigPutPosition[i].GetChild(0).gameObject.layer = 12;
                            taskInfo.booksBigPutPosition[i].GetChild(0).SetParent(taskInfo.transform.GetChild(0));
                            AudioClip clip= SoundName.CreateAudioClip(SoundName.taskbooksound_back);
                            AudioSource.PlayClipAtPoint(clip,Camera.main.transform.position);
                            return;
                        }
                    }
                }
                
                
            }
            catch
            {
                // Any exception in the click handling is logged as a warning, and that click has
                // no further effect.
                Debug.LogWarning("xyz:书籍掉落抛出异常");
            }
        }
    }
    
    /// <summary>
    /// 整理图书
    /// </summary>
    private class NeatenBookNode : ActionNode
    {
        private ArrangeBooksTaskInfo taskInfo;

        public NeatenBookNode(MyBehaviorTree behaviorTree, ArrangeBooksTaskInfo info) : base(behaviorTree)
        {
            taskInfo = info;
        }

        /// <summary>
        /// Completes once isTidyOver is true and logs the flag when it ends. It only keeps the
        /// parallel running until tidying is done.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (taskInfo.isTidyOver)
            {
                return BTreeState.Success;
            }
            else
            {
                return BTreeState.Running;
            }
        }

        protected override void OnEnd()
        {
            Debug.Log(taskInfo.isTidyOver);
        }
    }
}
