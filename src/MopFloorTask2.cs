/*
 * Builds the behavior trees for the floor-mopping task. An outer tree switches to the first camera
 * view, sets the touch mask and instantiates the MopFloorTaskInfo prefab. It then ticks an inner
 * tree built from that prefab's scene references, with background music playing from start to
 * completion. The regular inner tree has four stages: the dog runs and leaves footprints once it
 * touches a stain, the mop is assembled in a second view, the floor is mopped in a third, and a
 * particle reward plays. The story variant for "2107" drops the dog stage and begins in the
 * assembly view.
 */
using UnityEngine;

public static class MopFloorTask2
{
    
    /// <summary>
    /// The camera switch and touch mask are applied when this method is called, not when the
    /// returned tree starts.
    /// </summary>
    public static MyBehaviorTree CreateMopFloorTask()
    {
        //替换相机
        CameraViewInfo cameraInfo = GameObject.Find("TuoDi/TuoDiYuShi_1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraInfo);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree tree = new MyBehaviorTree("MopFloorTask");

        SequenceNode root = new SequenceNode(tree);

        // This node has a null action; its work is in the end handler, which creates the task info
        // object.
        ActionNode createInfo = new ActionNode(tree, null);

		createInfo.SetEndHandler((ActionNode node, object args) =>
		{
            string mopTaskInfoStr = "MopFloorTaskInfo";
            string mopTaskInfoPath = "Task/MopFloor/" + mopTaskInfoStr;
            GameObject instPath = null;
            // The callback assigns instPath, so the rename below needs LoadAssetSync to have run
            // it before returning; otherwise instPath is still null there.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { mopTaskInfoPath }, new System.Type[1] { typeof(GameObject) }, resObjArr =>
            {
                var prefab = resObjArr[0] as GameObject;
                instPath = Object.Instantiate(prefab);
            });
            // Renaming removes the "(Clone)" suffix Unity adds to instantiated objects.
            instPath.name = mopTaskInfoStr;
        });

		root.AddNode(createInfo);

        // Each tick of this node ticks the inner tree and returns that tree's state, so this node
        // reports success only when the inner tree does.
        ActionNode task = new ActionNode(tree, (ActionNode node, object args) =>
        {
            MyBehaviorTree tree2 = args as MyBehaviorTree;
            return tree2.Update();
        });

        task.SetStartHandler((ActionNode node, object args) =>
        {
            // The inner tree is built here rather than up front because MopFloorTaskInfo.Instance
            // is only set in that component's Awake. That Awake runs when createInfo's end handler
            // instantiates the prefab. The action above expects args to be this tree.
            MyBehaviorTree internalTask = CreateInternalTask(MopFloorTaskInfo.Instance);
            node.actionArgs = internalTask;
        });

        root.AddNode(task);

        tree.SetRootNode(root);

        tree.AddStartHandler((MyBehaviorTree t) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });

        // The music is stopped whatever the result.
        tree.AddCompleteHandler((MyBehaviorTree t, BTreeState result) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return tree;
    }

    /// <summary>
    /// Builds the inner sequence from the scene references in mopTaskInfo. The stages are added to
    /// one root SequenceNode in this order: dog run, assembly, mopping, reward.
    /// </summary>
    private static MyBehaviorTree CreateInternalTask(MopFloorTaskInfo mopTaskInfo)
    {
        MyBehaviorTree tree = new MyBehaviorTree(string.Empty);
        SequenceNode root = new SequenceNode(tree);

        //拖地
        {
            SequenceNode tuodiNode = new SequenceNode(tree);
            ActionNode tuodiViewNode = new ActionNode(tree, null);
            // Switches back to view 1 when this node ends; this is the same view the outer tree
            // selected.
            tuodiViewNode.SetEndHandler((ActionNode action, object args) =>
            {
                //替换相机
                CameraViewInfo cameraInfo = GameObject.Find("TuoDi/TuoDiYuShi_1").GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(cameraInfo);
            });
            tuodiNode.AddNode(tuodiViewNode);
	
			{
                SequenceNode youhenNode = new SequenceNode(tree);
                // The Animator is looked up while the tree is being built, so the dog must already
                // have one in its children at that point.
                Animator charAnimator = mopTaskInfo.dogTran.GetComponentInChildren<Animator>();
                ActionNode youheActionNode = new ActionNode(tree, null);
                youheActionNode.SetStartHandler((ActionNode node, object args) =>
                {
                    charAnimator.Play("BtoA");
                    EffectSound.PlaySound(SoundName.pet_dogwangwang, false);
                });

                youhenNode.AddNode(youheActionNode);
                ActionNode youheActionWaitNode = new ActionNode(tree, (ActionNode node, object args) =>
                {
                    AnimatorStateInfo pinfo = charAnimator.GetCurrentAnimatorStateInfo(0);
                    // normalizedTime passes 1.0 once the first full play of the clip has finished.
                    // The state-name check stops a different current state from ending the wait
                    // early.
                    if (pinfo.normalizedTime > 1.0f && pinfo.IsName("BtoA"))
                    {
                        return BTreeState.Success;
                    }
                    return BTreeState.Running;
                });
                youheActionWaitNode.SetEndHandler((ActionNode node, object args) =>
                {
                    
                });
                youhenNode.AddNode(youheActionWaitNode);            
                tuodiNode.AddNode(youhenNode);
			}

			{
                LogicDog.Footprint footpr = new LogicDog.Footprint(mopTaskInfo.dogTran, mopTaskInfo.boxTran, 0.2f);
				LogicDog.DogRunAction tmpNode = new LogicDog.DogRunAction(tree, mopTaskInfo.dogTran, mopTaskInfo.startMoveInfo, 1.0f, footpr);
                tmpNode.SetStartHandler((ActionNode node, object arg) =>
                {
                    // Only a collider whose parent is named "Char_XiaoGou" turns footprints on;
                    // anything else entering a stain is ignored.
                    StainTrigger.EventHandler onStainTrigger = delegate(GameObject trigger, Collider other)
                    {
                        if (other.transform != null &&
                            other.transform.parent != null &&
                            other.transform.parent.gameObject.name == "Char_XiaoGou")
                        {
                            tmpNode.SetEnableFootprint(true);
                        }
                    };

                    // The same handler is attached to every stain that has a StainTrigger in its
                    // children; stains without one are skipped.
                    foreach (Transform stainTran in mopTaskInfo.stainArr)
                    {
                        StainTrigger stainTrigger = stainTran.GetComponentInChildren<StainTrigger>();
                        if (stainTrigger != null)
                        {
                            stainTrigger.enterHandler = onStainTrigger;
                        }
                    }
                });

                tmpNode.SetEndHandler((ActionNode node, object arg) =>
                {
                    // The handlers are removed when the run ends, so the stains no longer affect
                    // this node in later stages.
                    foreach (Transform stainTran in mopTaskInfo.stainArr)
                    {
                        StainTrigger stainTrigger = stainTran.GetComponentInChildren<StainTrigger>();
                        if (stainTrigger != null)
                        {
                            stainTrigger.enterHandler = null;
                        }
                    }
                });
                tuodiNode.AddNode(tmpNode);
    		}

            
            WaitTimeAction waitAction = new WaitTimeAction(tree, 1.0f);
            waitAction.SetStartHandler((ActionNode node, object args) =>
            {
                AudioClip clip = EffectSound.PlaySound(SoundName.tasktuodidub_boy_tuodi, false);
                // The 1.0 second given at construction is replaced by the voice clip's length, so
                // the wait lasts as long as the line plays.
                waitAction.time = clip.length;
                });
            tuodiNode.AddNode(waitAction);
        


            root.AddNode(tuodiNode);
        }
        //场景二组装拖把
        {
            SequenceNode zzmbViewNode = new SequenceNode(tree);

            ParentNode tuodiZhengzhuangViewNode = UtilityTask.CreateSwitchView(tree, "TuoDi/TuoDiYuShi_2");
            zzmbViewNode.AddNode(tuodiZhengzhuangViewNode);

            root.AddNode(zzmbViewNode);

            SequenceNode zhengzhuangNode = new SequenceNode(tree);
            ActionNode createLogicNode = new ActionNode(tree, null);
            createLogicNode.SetEndHandler((ActionNode node, object args) => 
            {
                // The assembly logic prefab is only instantiated when this node ended in Success.
                if (node.curState == BTreeState.Success)
                {
                    string mopConfigLogicStr = "LogicConfigMop";
                    string mopConfigLogicPath = "Task/MopFloor/" + mopConfigLogicStr;
                    GameObject instPath = null;
                    LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { mopConfigLogicPath }, new System.Type[1] { typeof(GameObject) }, resObjArr =>
                    {
                        var prefab = resObjArr[0] as GameObject;
                        instPath = Object.Instantiate(prefab);
                    });
                    // Like the task info prefab, the rename needs the load callback to have run
                    // synchronously.
                    instPath.name = mopConfigLogicStr;
                }
            });
            zhengzhuangNode.AddNode(createLogicNode);

            ActionNode zhengzhuangNodeWait = new ActionNode(tree, (ActionNode node, object args) =>
            {
                // Reads LogicConfigMop.Instance on every tick, so the prefab created by the
                // previous node must have made it available. DestroyImmediate removes the logic
                // object at once, before the next stage starts, rather than at the end of the
                // frame.
                LogicConfigMop logicConfigMop = LogicConfigMop.Instance;;
                if (logicConfigMop.handleSuccess)
                {
                    Blackboard bd = node.GetBlackboard();

                    Object.DestroyImmediate(logicConfigMop.gameObject);

                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });

            zhengzhuangNode.AddNode(zhengzhuangNodeWait);
            // Adds a one-second pause after the mop is assembled.
            WaitTimeAction  zzmbawait = new WaitTimeAction(tree, 1.0f);
            zhengzhuangNode.AddNode(zzmbawait);

            root.AddNode(zhengzhuangNode);
 
        }


        //场景三使用拖把
        {
            SequenceNode createLogicNode = new SequenceNode(tree);

            ParentNode tuodibaViewNode = UtilityTask.CreateSwitchView(tree, "TuoDi/TuoDiYuShi_3");
            createLogicNode.AddNode(tuodibaViewNode);

            root.AddNode(createLogicNode);

            SequenceNode tuodibatuodibaNode = new SequenceNode(tree);
            ActionNode createLogicMopNode = new ActionNode(tree, null);
            createLogicMopNode.SetEndHandler((ActionNode node, object args) =>
            {
                // As in the assembly stage, the mopping logic prefab is created only after a
                // successful end.
                if (node.curState == BTreeState.Success)
                {
                    string mopLogicStr = "LogicMopFloor";
                    string mopLogicPath = "Task/MopFloor/" + mopLogicStr;
                    GameObject instPath = null;
                    LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { mopLogicPath }, new System.Type[1] { typeof(GameObject) }, resObjArr =>
                    {
                        var prefab = resObjArr[0] as GameObject;
                        instPath = Object.Instantiate(prefab);
                    });
                    instPath.name = mopLogicStr;
                }
            });
            tuodibatuodibaNode.AddNode(createLogicMopNode);

            ActionNode logicMopWait = new ActionNode(tree, (ActionNode node, object args) =>
            {
                // Polls the mopping logic each tick and removes its object immediately once
                // handleSuccess is set.
                LogicMopFloor logicMopFloor = LogicMopFloor.Instance;;
                if (logicMopFloor.handleSuccess)
                {
                    Blackboard bd = node.GetBlackboard();
                    
                    Object.DestroyImmediate(logicMopFloor.gameObject);

                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });

            tuodibatuodibaNode.AddNode(logicMopWait);



            root.AddNode(tuodibatuodibaNode);
        }


        //钻石闪动
		{
            SequenceNode rewardFly = new SequenceNode(tree);

			//钻石闪动
            WaitTimeAction waitAction = new WaitTimeAction(tree, 2.0f);
			// The particle system is found by child name under the task info each time. The
			// 2-second wait keeps the effect running until the end handler clears and stops it.
			waitAction.SetStartHandler((node, args) =>
			{
				ParticleSystem ps = mopTaskInfo.transform.Find("TaskOkParticleSystem").GetComponent<ParticleSystem>();
				ps.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
			});
			waitAction.SetEndHandler((node, args) =>
			{
				ParticleSystem ps = mopTaskInfo.transform.Find("TaskOkParticleSystem").GetComponent<ParticleSystem>();
                // Clear removes the particles already alive, and Stop halts further emission.
                ps.Clear();
                ps.Stop();
			});

			rewardFly.AddNode(waitAction);

			root.AddNode(rewardFly);
		}
        
        tree.SetRootNode(root);
        return tree;
    }

    /// <summary>
    /// Builds the same outer tree as CreateMopFloorTask; only the starting view and the inner tree
    /// depend on stroyID.
    /// </summary>
    public static MyBehaviorTree CreateMopFloorStroyTask(string stroyID = null)
    {

        // Only "2107" starts in view 2; any other value, including null, starts in view 1.
        if(stroyID == "2107")
        {
			//替换相机
			CameraViewInfo cameraInfo = GameObject.Find("TuoDi/TuoDiYuShi_2").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraInfo);    
        }
        else
        {
			//替换相机
		    CameraViewInfo cameraInfo = GameObject.Find("TuoDi/TuoDiYuShi_1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraInfo);
        }

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree tree = new MyBehaviorTree("MopFloorTask");

        SequenceNode root = new SequenceNode(tree);

        ActionNode createInfo = new ActionNode(tree, null);

		createInfo.SetEndHandler((ActionNode node, object args) =>
		{
            string mopTaskInfoStr = "MopFloorTaskInfo";
            string mopTaskInfoPath = "Task/MopFloor/" + mopTaskInfoStr;
            GameObject instPath = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { mopTaskInfoPath }, new System.Type[1] { typeof(GameObject) }, resObjArr =>
            {
                var prefab = resObjArr[0] as GameObject;
                instPath = Object.Instantiate(prefab);
            });
            instPath.name = mopTaskInfoStr;
        });

		root.AddNode(createInfo);

        ActionNode task = new ActionNode(tree, (ActionNode node, object args) =>
        {
            MyBehaviorTree tree2 = args as MyBehaviorTree;
            return tree2.Update();
        });

        task.SetStartHandler((ActionNode node, object args) =>
        {
            // Repeating the same test as above keeps the starting view and the chosen inner stages
            // in agreement.
            if(stroyID == "2107")
            {
                MyBehaviorTree internalTask = CreateInternalStroyTask(MopFloorTaskInfo.Instance);
                node.actionArgs = internalTask;
            }
            else
            {
                MyBehaviorTree internalTask = CreateInternalTask(MopFloorTaskInfo.Instance);
                node.actionArgs = internalTask;
            }

            
        });

        root.AddNode(task);

        tree.SetRootNode(root);

        tree.AddStartHandler((MyBehaviorTree t) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });

        tree.AddCompleteHandler((MyBehaviorTree t, BTreeState result) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return tree;
    }

    /// <summary>
    /// Story inner tree: it has no dog stage and goes from view 2 through assembly and mopping to
    /// the reward.
    /// </summary>
    private static MyBehaviorTree CreateInternalStroyTask(MopFloorTaskInfo mopTaskInfo)
    {
        MyBehaviorTree tree = new MyBehaviorTree(string.Empty);
        SequenceNode root = new SequenceNode(tree);

    
		//操作提示
        TaskMethod.GetInstance().Z_AddToNode(tree,root, (ActionNode node, object args) => 
        {
            UtilityTask.SwitchView("TuoDi/TuoDiYuShi_2");
        });


        //场景二组装拖把
        {
            // The assembly and mopping stages repeat those in CreateInternalTask, including the
            // synchronous prefab loads and per-tick polling.
            SequenceNode zhengzhuangNode = new SequenceNode(tree);
            ActionNode createLogicNode = new ActionNode(tree, null);
            createLogicNode.SetEndHandler((ActionNode node, object args) => 
            {
                if (node.curState == BTreeState.Success)
                {
                    string mopConfigLogicStr = "LogicConfigMop";
                    string mopConfigLogicPath = "Task/MopFloor/" + mopConfigLogicStr;
                    GameObject instPath = null;
                    LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { mopConfigLogicPath }, new System.Type[1] { typeof(GameObject) }, resObjArr =>
                    {
                        var prefab = resObjArr[0] as GameObject;
                        instPath = Object.Instantiate(prefab);
                    });
                    instPath.name = mopConfigLogicStr;
                }
            });
            zhengzhuangNode.AddNode(createLogicNode);

            ActionNode zhengzhuangNodeWait = new ActionNode(tree, (ActionNode node, object args) =>
            {
                LogicConfigMop logicConfigMop = LogicConfigMop.Instance;;
                if (logicConfigMop.handleSuccess)
                {
                    Blackboard bd = node.GetBlackboard();

                    Object.DestroyImmediate(logicConfigMop.gameObject);

                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });

            zhengzhuangNode.AddNode(zhengzhuangNodeWait);
            WaitTimeAction  zzmbawait = new WaitTimeAction(tree, 1.0f);
            zhengzhuangNode.AddNode(zzmbawait);

            root.AddNode(zhengzhuangNode);
 
        }


        //场景三使用拖把
        {
            SequenceNode createLogicNode = new SequenceNode(tree);

            ParentNode tuodibaViewNode = UtilityTask.CreateSwitchView(tree, "TuoDi/TuoDiYuShi_3");
            createLogicNode.AddNode(tuodibaViewNode);
            
            root.AddNode(createLogicNode);

            SequenceNode tuodibatuodibaNode = new SequenceNode(tree);
            ActionNode createLogicMopNode = new ActionNode(tree, null);
            createLogicMopNode.SetEndHandler((ActionNode node, object args) =>
            {
                if (node.curState == BTreeState.Success)
                {
                    string mopLogicStr = "LogicMopFloor";
                    string mopLogicPath = "Task/MopFloor/" + mopLogicStr;
                    GameObject instPath = null;
                    LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { mopLogicPath }, new System.Type[1] { typeof(GameObject) }, resObjArr =>
                    {
                        var prefab = resObjArr[0] as GameObject;
                        instPath = Object.Instantiate(prefab);
                    });
                    instPath.name = mopLogicStr;
                }
            });

            tuodibatuodibaNode.AddNode(createLogicMopNode);

            ActionNode logicMopWait = new ActionNode(tree, (ActionNode node, object args) =>
            {
                LogicMopFloor logicMopFloor = LogicMopFloor.Instance;;
                if (logicMopFloor.handleSuccess)
                {
                    Blackboard bd = node.GetBlackboard();
                    
                    Object.DestroyImmediate(logicMopFloor.gameObject);

                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });

            tuodibatuodibaNode.AddNode(logicMopWait);
            root.AddNode(tuodibatuodibaNode);
        }

        //钻石闪动
		{
            SequenceNode rewardFly = new SequenceNode(tree);

			//钻石闪动
            WaitTimeAction waitAction = new WaitTimeAction(tree, 2.0f);
			waitAction.SetStartHandler((node, args) =>
			{
                var clip =  TaskManager.PlayAudioOK();
                // As with the dog voice wait, the 2-second duration is replaced by the length of
                // the clip TaskManager.PlayAudioOK returns.
                waitAction.time = clip.length;


				ParticleSystem ps = mopTaskInfo.transform.Find("TaskOkParticleSystem").GetComponent<ParticleSystem>();
				ps.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
			});
			waitAction.SetEndHandler((node, args) =>
			{
				ParticleSystem ps = mopTaskInfo.transform.Find("TaskOkParticleSystem").GetComponent<ParticleSystem>();
                ps.Clear();
                ps.Stop();
			});

			rewardFly.AddNode(waitAction);

			root.AddNode(rewardFly);
		}
        
        tree.SetRootNode(root);
        return tree;
    }
}
