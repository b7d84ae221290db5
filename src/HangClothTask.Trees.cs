/*
 * Builds the behavior trees that script the cloth-hanging task. A character walks through a door
 * and along spline paths, the main camera glides between named viewpoints under `/HangCloth`, and
 * the player clicks the wardrobe and then the dog or a cloth to go on. `CheckHangClothAction` then
 * runs the folding and placing of each cloth, and the task ends with the dog running back, a UI
 * slide-out and a short celebration. `CreateClothHangTask` and `CreateClothHangTaskForStory` each
 * return a tree whose root sequence first instantiates the `HangClothTaskInfo` prefab, then builds
 * one of the internal sequences when its logic node starts and forwards every update to it.
 * Handlers share captured locals such as timers and flags, and many nodes look objects up by scene
 * path.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public partial class HangClothTask 
{
    /// <summary>
    /// Shared speed for every `MoveForwardAction` here and also the divisor that turns the distance
    /// between two camera viewpoints into a duration; viewpoints 2.4 units apart give 2.4 / 0.8 = 3
    /// seconds.
    /// </summary>
    public const float moveSpeed = 0.8f;
    /// <summary>
    /// Builds the complete task as one `SequenceNode`, so the order of the `AddNode` calls below is
    /// the order the player sees. The `GameObject.Find` calls that are not inside handlers run
    /// while the tree is being built, so those scene objects must already exist when this method is
    /// called.
    /// </summary>
    public static ParentNode CreateClothHangInternalTask(MyBehaviorTree bTree, HangClothTaskInfo clothTaskInfo)
    {
        var sequenceNode = new SequenceNode(bTree, string.Empty);

        // Found once and captured by every handler below that plays a character animation.
        Animator charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();
       

        {
            #region 打开鸡窝的门
            // `DropUIIndex` is counted up by `PlaceClothAction` on each drop and gates re-showing
            // the hanger panel below four, so it is reset whenever this sequence is built.
            DropUIIndex = 0;
            GameObject doorObj = GameObject.Find("HomeScene/Home/model_ciwofangjianmen");
            HomeFangMenInterface fangMenInter = doorObj.GetComponent<HomeFangMenInterface>();

            // The one-second wait plays the door's open animation at start; at end it only
            // schedules the closing animation one second later through `LeanTween`, so the
            // sequence moves on to the walk while the door is still open.
            WaitTimeAction waitAction = new WaitTimeAction(bTree, 1.0f);
            waitAction.SetStartHandler((node, args) =>
            {
                fangMenInter.PlayAnim(fangMenInter.KaiAnim);
            });
            waitAction.SetEndHandler((node,args)=>
            {
                LeanTween.delayedCall(1.0f, () =>
                {
                        fangMenInter.PlayGuanAnim();
                });
            });
            sequenceNode.AddNode(waitAction);
            #endregion
        }
      

        // 过门进行查找
        var moveAction = new MoveForwardAction(bTree, clothTaskInfo.charTran , clothTaskInfo.splineInfo1.GetPathArr(), moveSpeed);
       
        // Each spline walk starts the `XingZou` state when the node begins; the next node that
        // plays a state replaces it.
        moveAction.SetStartHandler((node, args) => charAnimator.Play(DaTouErZiAnim.XingZou));
        moveAction.SetEndHandler((node, args) =>
        {
           
        });
        sequenceNode.AddNode(moveAction);

        {
            // The camera glide and the character's turn run side by side with the same duration.
            var parallelNode = new ParallelAndNode(bTree, string.Empty);
 
            var cameraViewInfo1 = UnityEngine.GameObject.Find("/HangCloth/ShiJiao_1").GetComponent<CameraViewInfo>();
            var cameraViewInfo2 = UnityEngine.GameObject.Find("/HangCloth/DaKai_YiGui_1").GetComponent<CameraViewInfo>();
            // Duration is the viewpoint distance divided by `moveSpeed`, and the turn below uses
            // the same value so both finish together.
            var viewTime = Vector3.Distance(cameraViewInfo1.transform.position,cameraViewInfo2.transform.position) / moveSpeed;
            var cameraAction = new MoveCameraAction(bTree, UnityEngine.Camera.main.transform, cameraViewInfo1.camera, cameraViewInfo2.camera, viewTime);
            cameraAction.SetEndHandler((node, args) =>
            {
                // Hides the `DaKai_YiGui_1` view's transforms through `HideTrans`; the `viewEnd`
                // node later calls `ShowTrans` on the same object.
                var cameraViewInfo = GameObject.Find("/HangCloth/DaKai_YiGui_1").GetComponentInChildren<CameraViewInfo>();
                cameraViewInfo.HideTrans();
            });
            parallelNode.AddNode(cameraAction);

            {
                // The direction is passed as zero here and filled in at start, because the
                // character's position is only final once the preceding walk has ended.
                var forwardAct = new ForwardAction(bTree, clothTaskInfo.charTran, Vector3.zero , viewTime);
                forwardAct.SetStartHandler((node, args) =>{
                    var forward = cameraViewInfo2.transform.position - clothTaskInfo.charTran.position;
                    // Dropping the height difference keeps the turn around the vertical axis only.
                    forward.y = 0.0f;
                    forwardAct.forward = forward;
                });
                forwardAct.SetEndHandler((node, args) => {

                    charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);

                });
                parallelNode.AddNode(forwardAct);
            }
            
            sequenceNode.AddNode(parallelNode);

        }

        {

            // `timer` and `isTime` are shared by both lambdas below. Until the wardrobe is
            // clicked, the update counts seconds, and after 5 seconds it shows `hand_UI` once and
            // stops counting. A click sets `isTime` to false and hides the hint.
            var timer = 0.0f;
            var isTime = true;

            var checkDog = ClothTask.CreateYiGuiCheckClick(bTree, (node) =>
            {
                isTime = false;

                clothTaskInfo.hand_UI.SetActive(false);
                // `node.actionArgs` is cast to an `Animator`, so the node made by
                // `ClothTask.CreateYiGuiCheckClick` must hold the wardrobe's animator there.
                var yiGuiAnimator = (Animator) node.actionArgs;
                yiGuiAnimator.Play(CiWoYiGuiInterface.KaiMen);

            }, (node) =>
            {
                if (isTime)
                {
                    timer += Time.deltaTime;

                    if (timer >= 5.0f)
                    {
                        timer = 0.0f;
                        isTime = false;

                        clothTaskInfo.hand_UI.SetActive(true);

                    }
                }

                var yiGuiAnimator = (Animator)node.actionArgs;
                var animInfo = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);

                // Succeeds only after the `KaiMen` state has played past its end (`normalizedTime`
                // above 1); the `GuanMen` animation is then scheduled one second later without the
                // tree waiting for it.
                if (animInfo.normalizedTime > 1.0f && animInfo.IsName(CiWoYiGuiInterface.KaiMen))
                {

                    LeanTween.delayedCall(1.0f, () =>
                    {
                        yiGuiAnimator.Play(CiWoYiGuiInterface.GuanMen);
                    });

                    return BTreeState.Success;
                }
        
                return BTreeState.Running;
            });

            sequenceNode.AddNode(checkDog);
        }

        // Adds a node that plays the boy's voice line with the character's animator, followed by a
        // one-second pause.
        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree, sequenceNode
            , clothTaskInfo.charTran.GetChild(0).GetComponent<Animator>()
            , SoundName.taskclodub_boy_yifu);


        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1.0f);


        {
            // The dog's wandering runs in parallel with the character's part, but it is not left
            // to finish. The `switchView` callback finds it by the name "DogAction" and forces its
            // state to `Success`, and its end handler then snaps the dog to `dogMatchInfo`.
            var dog_other_ParallelNode = new ParallelAndNode(bTree, string.Empty);

            // One waypoint per child of `dogPosInfoArr`, in child order; an empty parent gives an
            // empty path.
            Vector3[] pos = new Vector3[clothTaskInfo.dogPosInfoArr.childCount];
            for (int i = 0; i < clothTaskInfo.dogPosInfoArr.childCount; i++)
            {
                pos[i] = clothTaskInfo.dogPosInfoArr.GetChild(i).position;
            }

            var dog_MoveAway_Act = new DogAction(bTree, clothTaskInfo.dogTran, pos, 60.0f);
            dog_MoveAway_Act.SetEndHandler((node, args) =>
            {
                clothTaskInfo.dogTran.position = clothTaskInfo.dogMatchInfo.position;
            });
            dog_other_ParallelNode.AddNode(dog_MoveAway_Act);

            var dog_other_sequenceNode = new SequenceNode(bTree, string.Empty);

            // Null update and end handlers; the node's only job is to spawn the folded cloths
            // through `CreateFoldCloth` when it starts.
            var createFoldCloth = new ActionNode(bTree, null, null);
            createFoldCloth.SetStartHandler((node, args) => {
                //开门出来的时候再生成  

                clothTaskInfo.CreateFoldCloth();
            });
            dog_other_sequenceNode.AddNode(createFoldCloth);

            var moveAction2 = new MoveForwardAction(bTree, clothTaskInfo.charTran, clothTaskInfo.splineInfo2.GetPathArr(), moveSpeed);
            moveAction2.SetStartHandler((node, args) => charAnimator.Play(DaTouErZiAnim.XingZou));
            moveAction2.SetEndHandler((node, args) =>
            {
            });
            dog_other_sequenceNode.AddNode(moveAction2);

            {
                var parallelNode2 = new ParallelAndNode(bTree, string.Empty);

                var cameraViewInfo1 = UnityEngine.GameObject.Find("/HangCloth/DaKai_YiGui_1").GetComponent<CameraViewInfo>();
                var cameraViewInfo2 = UnityEngine.GameObject.Find("/HangCloth/DianXuan_YiFu_2").GetComponent<CameraViewInfo>();
                var viewTime = Vector3.Distance(cameraViewInfo1.transform.position, cameraViewInfo2.transform.position) / moveSpeed;

                var cameraAction = new MoveCameraAction(bTree, UnityEngine.Camera.main.transform, cameraViewInfo1.camera, cameraViewInfo2.camera, viewTime);
                parallelNode2.AddNode(cameraAction);

                var sequenceNode2 = new SequenceNode(bTree, string.Empty);
                {
                    // The turn takes half of the viewpoint glide time, and the `YaoTou` wait below
                    // fills the rest of the parallel block.
                    var forwardAct = new ForwardAction(bTree, clothTaskInfo.charTran , Vector3.zero, viewTime / 2.0f);
                    forwardAct.SetStartHandler((node, args) => {
                        var forward = cameraViewInfo2.transform.position - clothTaskInfo.charTran.position;
                        forward.y = 0.0f;
                        forwardAct.forward = forward;
                    });
                    sequenceNode2.AddNode(forwardAct);
                }
                {
                    var waitAct = new WaitTimeAction(bTree, 0.2f);
                    waitAct.SetStartHandler((node, args) => {
                        // `Play` restarts `YaoTou` from time 0 on the default layer, and
                        // `Update(0)` makes the animator enter that state at once.
                        // `GetCurrentAnimatorClipInfo` therefore returns the new clip, and its
                        // length replaces the 0.2 s placeholder time.
                        charAnimator.Play(DaTouErZiAnim.YaoTou, -1, 0); 
                        charAnimator.Update(0);
                        var animInfoArr = charAnimator.GetCurrentAnimatorClipInfo(0);                        
                        waitAct.time = animInfoArr[0].clip.length;

                    });
                    waitAct.SetEndHandler((node, args) => {

                        charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);

                    });
                    sequenceNode2.AddNode(waitAct);
                }
                
                parallelNode2.AddNode(sequenceNode2);

                dog_other_sequenceNode.AddNode(parallelNode2);
            }

            {
                var timer = 0.0f;
                var isTime = true;

                // The update returns whatever `BTreeState` is stored in `actionArgs`, so the node
                // keeps running until the click handler swaps `Running` for `Success`.
                var checkClick = new ActionNode(bTree, (node, args) =>
                {
                    if (!isTime)
                    {
                        timer += Time.deltaTime; 

                        if (timer >= 5.0f)
                        {
                            timer = 0.0f;
                            isTime = false;

                            clothTaskInfo.hand_UI_2.SetActive(true);

                        }
                    } 
                    return (BTreeState)args;
                });

                checkClick.SetStartHandler((node, args) => {

                    // Only objects on these two layers can be touched while waiting; the end
                    // handler sets the mask back to none.
                    Utility.SetTouchMask(UnityEngine.Camera.main, (int)(LayerInfo.CiWoInteractLayerMask) | (int)(LayerInfo.ClearUpLayerMask));

                    // Must be set before the first update, because the update casts this value to
                    // a state.
                    checkClick.actionArgs = BTreeState.Running;

                    // Installs one click handler on the dog and on every cloth key of
                    // `clothTran2TypeInfoDict`; passing null clears all of them.
                    Action<EventInterface.EventHandler> SetClickHandler = (clickFun) =>
                    {

                        // 当点击的时候，点击了小狗，则修改点击事件。让小狗继续走

                        isTime = false;

                        clothTaskInfo.hand_UI_2.SetActive(false);


                        var intefaceDog = clothTaskInfo.dogTran.GetComponent<EventInterface>();
                        intefaceDog.SetClickHandler(clickFun);

                        foreach (var keyValue in clothTaskInfo.clothTran2TypeInfoDict)
                        {
                            var intefaceCloth = keyValue.Key.GetComponent<EventInterface>();
                            intefaceCloth.SetClickHandler(clickFun);
                        }

                    };

                    // The first click on any of those objects clears every handler, so further
                    // clicks do nothing, and marks the node `Success`.
                    SetClickHandler((UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj)=> {

                        SetClickHandler(null);
                        checkClick.actionArgs = BTreeState.Success;

                    });

                });
                checkClick.SetEndHandler((node, args) => {
                    Utility.SetTouchMask(UnityEngine.Camera.main, (int)LayerInfo.NullMask);
                });
                dog_other_sequenceNode.AddNode(checkClick);
            }


            // Runs until the `UISwitchView` transition has stopped playing.
            var switchView = new ActionNode(bTree, (action, args) =>
            {
                if (UISwitchView.IsPlaying())
                    return BTreeState.Running;
                return BTreeState.Success;
            });
            switchView.SetStartHandler((action, args) => {

                // The callback runs when the 2-second transition calls it. It forces the
                // parallel's dog action to `Success` so the wandering stops, then moves the camera
                // to `XuanGua_YiFu_3`.
                UISwitchView.ShowView(2.0f, () => {

                    var dogAct = dog_other_ParallelNode.GetChildrenNode("DogAction") as DogAction;
                    dogAct.nodeState = BTreeState.Success;

                    UtilityTask.SwitchView("HangCloth/XuanGua_YiFu_3");
                });

            });
            switchView.SetEndHandler((node, args) => {

                // Turns the character to face the camera on the horizontal plane.
                var forward = UnityEngine.Camera.main.transform.position - clothTaskInfo.charTran.position;
                forward.y = 0.0f;
                clothTaskInfo.charTran.forward = forward;
            });
            dog_other_sequenceNode.AddNode(switchView);


            // Has only an end handler, which re-shows the `DaKai_YiGui_1` transforms hidden after
            // the first camera glide.
            var viewEnd = new ActionNode(bTree);
            viewEnd.SetEndHandler((node, args) => {
                var cameraViewInfo = GameObject.Find("/HangCloth/DaKai_YiGui_1").GetComponentInChildren<CameraViewInfo>();
                cameraViewInfo.ShowTrans();
            });
            dog_other_sequenceNode.AddNode(viewEnd);


            dog_other_ParallelNode.AddNode(dog_other_sequenceNode);

            sequenceNode.AddNode(dog_other_ParallelNode);
        }
        // Runs the fold-and-place loop for every cloth before the dog returns.
        var checkHangCloth = new CheckHangClothAction(bTree, clothTaskInfo);
        sequenceNode.AddNode(checkHangCloth);

        //小狗无事可做：跑回来，坐在别针旁
        Vector3[] posArr = new Vector3[] { clothTaskInfo.dogPlaceInfo.position, Vector3.zero, clothTaskInfo.dogHangInfo.position };
        // The middle waypoint is a spherical blend of the two positions, treated as vectors from
        // the origin, so the path bends instead of running straight. For example, (2,0,0) and
        // (0,0,2) at 0.3 give about (1.78,0,0.91), where a straight blend would give (1.4,0,0.6).
        posArr[1] = Vector3.Slerp(posArr[0], posArr[2], 0.3f);
        var moveAction3 = new MoveForwardAction(bTree, clothTaskInfo.dogTran, posArr, moveSpeed);
        moveAction3.SetStartHandler((node, args)=> clothTaskInfo.dogAnimator.Play(DogAnim.A_Run));
        moveAction3.SetEndHandler((node, args) =>
        {
        });
        sequenceNode.AddNode(moveAction3);

        var dogPawAction = new ActionNode(bTree, null, null);
        dogPawAction.SetStartHandler((node, args) => {
            // The camera position is flattened to the dog's height before subtracting, so the dog
            // turns toward the camera without tilting.
            Vector3 forward = Camera.main.transform.position;
            forward.y = clothTaskInfo.dogTran.position.y;                        
            forward = (forward - clothTaskInfo.dogTran.position).normalized;
            clothTaskInfo.dogTran.forward = forward;
            clothTaskInfo.dogAnimator.Play(DogAnim.B_Paw);
        });
        sequenceNode.AddNode(dogPawAction);

        {

            // Places `hangUIInfo` at `endPos3` and tweens its Panel back to `beginPos3` over one
            // second, matching the wait time. The Panel is hidden when the wait ends.
            var preAction = new WaitTimeAction(bTree, 1.0f);
            preAction.SetStartHandler((action, args) => {

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.endPos3;
                LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.beginPos3, 1.0f);
                preAction.time = 1.0f;
            });
            preAction.SetEndHandler((node, args) => {

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");
                image.gameObject.SetActive(false);

            });
            sequenceNode.AddNode(preAction);
        }

        // Five praise clips; `Random.Range` with integer bounds excludes the upper bound, so any
        // index 0 to 4 can be picked.
        string[] soundName = new string[] { SoundName.ok_jixunuli, SoundName.ok_nizhenbang,
                                    SoundName.ok_nizhenliaobuqi , SoundName.ok_taibangla , SoundName.ok_zuodezhenhao   };

        {
            // The sparkle particles and the character's idle state play for one second alongside
            // the randomly chosen voice line.
            var parallelNode = new ParallelAndNode(bTree, string.Empty);

            var preAction = new WaitTimeAction(bTree, 1.0f);
            preAction.SetStartHandler((node,args)=> {
                clothTaskInfo.taskOkParticle.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
                charAnimator.Play(DaTouErZiAnim.XiuXianDaiJi);
            });
            preAction.SetEndHandler((node, args) => {
                clothTaskInfo.taskOkParticle.Stop();                
            });

            parallelNode.AddNode(preAction);
            
            TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree, parallelNode
            , clothTaskInfo.charTran.GetChild(0).GetComponent<Animator>()
            , soundName[UnityEngine.Random.Range(0, soundName.Length)]);

            sequenceNode.AddNode(parallelNode);
        }

        // A final 1.5 s pause and an empty node close the sequence.
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1.5f);

        {
            var preAction = new ActionNode(bTree, null, null);
            preAction.SetEndHandler((action, args) => {
            });
            sequenceNode.AddNode(preAction);
        }
 
        
        return sequenceNode;
    }
    
    
    
    /// <summary>
    /// Builds the top-level tree for the normal task. It jumps the camera to `ShiJiao_1`, blocks
    /// all touches, and then runs a prefab load followed by the internal sequence. Background music
    /// starts when the tree starts and stops when it completes.
    /// </summary>
    public static MyBehaviorTree CreateClothHangTask()
    {
        var cameraViewInfo = GameObject.Find("HangCloth/ShiJiao_1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

        var bTree = new MyBehaviorTree(string.Empty);
        var sequenceNode = new SequenceNode(bTree, string.Empty);

        {
            var loadData = new ActionNode(bTree);
            loadData.SetStartHandler((node, args) => {
                string goName = "HangClothTaskInfo";
                string path = "Task/HangCloth/" + goName;
                GameObject pathInst = null;
                // `pathInst` is only assigned inside the callback, and the rename below needs that
                // callback to have run before `LoadAssetSync` returns.
                LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new Type[1], resObjArr => {
                    GameObject go = resObjArr[0] as GameObject;
                    pathInst = GameObject.Instantiate(go);
                });
                // Renaming removes the "(Clone)" suffix that `Instantiate` adds, so the instance
                // carries the plain prefab name.
                pathInst.name = goName;
            });
            sequenceNode.AddNode(loadData);
        }
        

        {
            // Forwards each update to the inner sequence stored in `actionArgs`, whose state
            // becomes this node's state.
            var logicAction = new ActionNode(bTree, (node, args) =>
            {
                var parentNode = args as ParentNode;
                return parentNode.Update();
            });
            logicAction.SetStartHandler((node, args) => {

                // Building the inner sequence at start, not when the tree is built, means its
                // scene lookups and `HangClothTaskInfo.Instance` are read after `loadData` has
                // run.
                var parentNode = CreateClothHangInternalTask(bTree, HangClothTaskInfo.Instance);
                node.actionArgs = parentNode;

            });

            sequenceNode.AddNode(logicAction);
        }


        bTree.SetRootNode(sequenceNode);
        bTree.AddStartHandler((tree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
        });



        return bTree;
    }

    /// <summary>
    /// Story variant of the internal sequence. It starts at the dog-and-spline-two block, skipping
    /// the door, the first walk and the wardrobe click, and its click check has no hint timer. It
    /// ends with `TaskManager.PlayAudioOK` and a wait sized to that clip instead of a random praise
    /// line.
    /// </summary>
    public static ParentNode CreateClothHangInternalTaskForStory(MyBehaviorTree bTree, HangClothTaskInfo clothTaskInfo)
    {
        var sequenceNode = new SequenceNode(bTree, string.Empty);

        Animator charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();

        {
            var dog_other_ParallelNode = new ParallelAndNode(bTree, string.Empty);

            Vector3[] pos = new Vector3[clothTaskInfo.dogPosInfoArr.childCount];
            for (int i = 0; i < clothTaskInfo.dogPosInfoArr.childCount; i++)
            {
                pos[i] = clothTaskInfo.dogPosInfoArr.GetChild(i).position;
            }

            var dog_MoveAway_Act = new DogAction(bTree, clothTaskInfo.dogTran, pos, 60.0f);
            dog_MoveAway_Act.SetEndHandler((node, args) =>
            {
                clothTaskInfo.dogTran.position = clothTaskInfo.dogMatchInfo.position;
            });
            dog_other_ParallelNode.AddNode(dog_MoveAway_Act);

            var dog_other_sequenceNode = new SequenceNode(bTree, string.Empty);

            var createFoldCloth = new ActionNode(bTree, null, null);
            createFoldCloth.SetStartHandler((node, args) =>
            {
                //开门出来的时候再生成  

                clothTaskInfo.CreateFoldCloth();
            });
            dog_other_sequenceNode.AddNode(createFoldCloth);

            var moveAction2 = new MoveForwardAction(bTree, clothTaskInfo.charTran, clothTaskInfo.splineInfo2.GetPathArr(), moveSpeed);
            moveAction2.SetStartHandler((node, args) => charAnimator.Play(DaTouErZiAnim.XingZou));
            moveAction2.SetEndHandler((node, args) =>
            {
            });
            dog_other_sequenceNode.AddNode(moveAction2);

            {
                var parallelNode2 = new ParallelAndNode(bTree, string.Empty);

                var cameraViewInfo1 = UnityEngine.GameObject.Find("/HangCloth/DaKai_YiGui_1").GetComponent<CameraViewInfo>();
                var cameraViewInfo2 = UnityEngine.GameObject.Find("/HangCloth/DianXuan_YiFu_2").GetComponent<CameraViewInfo>();
                var viewTime = Vector3.Distance(cameraViewInfo1.transform.position, cameraViewInfo2.transform.position) / moveSpeed;

                var sequenceNode2 = new SequenceNode(bTree, string.Empty);
                {
                    var forwardAct = new ForwardAction(bTree, clothTaskInfo.charTran, Vector3.zero, viewTime / 2.0f);
                    forwardAct.SetStartHandler((node, args) =>
                    {
                        var forward = cameraViewInfo2.transform.position - clothTaskInfo.charTran.position;
                        forward.y = 0.0f;
                        forwardAct.forward = forward;
                    });
                    sequenceNode2.AddNode(forwardAct);
                }
                {
                    var waitAct = new WaitTimeAction(bTree, 0.2f);
                    waitAct.SetStartHandler((node, args) =>
                    {
                        charAnimator.Play(DaTouErZiAnim.YaoTou, -1, 0);
                        charAnimator.Update(0);
                        var animInfoArr = charAnimator.GetCurrentAnimatorClipInfo(0);
                        waitAct.time = animInfoArr[0].clip.length;

                    });
                    waitAct.SetEndHandler((node, args) =>
                    {

                        charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);

                    });
                    sequenceNode2.AddNode(waitAct);
                }

                parallelNode2.AddNode(sequenceNode2);

                dog_other_sequenceNode.AddNode(parallelNode2);
            }

            {
                // Same flag-driven wait as the normal task: the update returns the state kept in
                // `actionArgs`, which the click handler switches to `Success`.
                var checkClick = new ActionNode(bTree, (node, args) =>
                {
                    return (BTreeState)args;
                });

                checkClick.SetStartHandler((node, args) => {

                    Utility.SetTouchMask(UnityEngine.Camera.main, (int)(LayerInfo.CiWoInteractLayerMask) | (int)(LayerInfo.ClearUpLayerMask));

                    checkClick.actionArgs = BTreeState.Running;

                    Action<EventInterface.EventHandler> SetClickHandler = (clickFun) =>
                    {

                        // 当点击的时候，点击了小狗，则修改点击事件。让小狗继续走

                        var intefaceDog = clothTaskInfo.dogTran.GetComponent<EventInterface>();
                        intefaceDog.SetClickHandler(clickFun);

                        foreach (var keyValue in clothTaskInfo.clothTran2TypeInfoDict)
                        {
                            var intefaceCloth = keyValue.Key.GetComponent<EventInterface>();
                            intefaceCloth.SetClickHandler(clickFun);
                        }

                    };

                    SetClickHandler((UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) => {

                        SetClickHandler(null);
                        checkClick.actionArgs = BTreeState.Success;

                    });

                });
                checkClick.SetEndHandler((node, args) => {
                    Utility.SetTouchMask(UnityEngine.Camera.main, (int)LayerInfo.NullMask);
                });
                dog_other_sequenceNode.AddNode(checkClick);
            }


            var switchView = new ActionNode(bTree, (action, args) =>
            {
                if (UISwitchView.IsPlaying())
                    return BTreeState.Running;
                return BTreeState.Success;
            });
            switchView.SetStartHandler((action, args) => {

                UISwitchView.ShowView(2.0f, () => {

                    var dogAct = dog_other_ParallelNode.GetChildrenNode("DogAction") as DogAction;
                    dogAct.nodeState = BTreeState.Success;

                    UtilityTask.SwitchView("HangCloth/XuanGua_YiFu_3");
                });

            });
            switchView.SetEndHandler((node, args) => {

                var forward = UnityEngine.Camera.main.transform.position - clothTaskInfo.charTran.position;
                forward.y = 0.0f;
                clothTaskInfo.charTran.forward = forward;
            });
            dog_other_sequenceNode.AddNode(switchView);


            var viewEnd = new ActionNode(bTree);
            viewEnd.SetEndHandler((node, args) => {
                var cameraViewInfo = GameObject.Find("/HangCloth/DaKai_YiGui_1").GetComponentInChildren<CameraViewInfo>();
                cameraViewInfo.ShowTrans();
            });
            dog_other_sequenceNode.AddNode(viewEnd);


            dog_other_ParallelNode.AddNode(dog_other_sequenceNode);

            sequenceNode.AddNode(dog_other_ParallelNode);
        }


 
        var checkHangCloth = new CheckHangClothAction(bTree, clothTaskInfo);
        sequenceNode.AddNode(checkHangCloth);

        //小狗无事可做：跑回来，坐在别针旁
        Vector3[] posArr = new Vector3[] { clothTaskInfo.dogPlaceInfo.position, Vector3.zero, clothTaskInfo.dogHangInfo.position };
        posArr[1] = Vector3.Slerp(posArr[0], posArr[2], 0.3f);
        var moveAction3 = new MoveForwardAction(bTree, clothTaskInfo.dogTran, posArr, moveSpeed);
        moveAction3.SetStartHandler((node, args) => clothTaskInfo.dogAnimator.Play(DogAnim.A_Run));
        moveAction3.SetEndHandler((node, args) =>
        {
        });
        sequenceNode.AddNode(moveAction3);

        var dogPawAction = new ActionNode(bTree, null, null);
        dogPawAction.SetStartHandler((node, args) => {
            Vector3 forward = Camera.main.transform.position;
            forward.y = clothTaskInfo.dogTran.position.y;
            forward = (forward - clothTaskInfo.dogTran.position).normalized;
            clothTaskInfo.dogTran.forward = forward;
            clothTaskInfo.dogAnimator.Play(DogAnim.B_Paw);
        });
        sequenceNode.AddNode(dogPawAction);

        {

            var preAction = new WaitTimeAction(bTree, 1.0f);
            preAction.SetStartHandler((action, args) => {

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.endPos3;
                LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.beginPos3, 1.0f);
                preAction.time = 1.0f;
            });
            preAction.SetEndHandler((node, args) => {

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");
                image.gameObject.SetActive(false);

            });
            sequenceNode.AddNode(preAction);
        }

        {
            var timeAction = new WaitTimeAction(bTree, 1.0f);

            timeAction.SetStartHandler((node, args) => {

                // 播放完毕之后，在播放任务完成的音效
                var audio = TaskManager.PlayAudioOK();
                // The wait lasts as long as the returned clip but never less than 3 s; a 1.8 s
                // clip gives a 3 s wait, and a 4.2 s clip gives 4.2 s.
                timeAction.time = audio.length;

                if (timeAction.time < 3.0f) {   // 避免出现 几率不播放语音的 情况
                    timeAction.time = 3.0f;
                }

                clothTaskInfo.taskOkParticle.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
                charAnimator.Play(DaTouErZiAnim.XiuXianDaiJi);
            });
            timeAction.SetEndHandler((node, args) => {
                clothTaskInfo.taskOkParticle.Stop();
            });

            sequenceNode.AddNode(timeAction);
        }


        {
            var preAction = new ActionNode(bTree, null, null);
            preAction.SetEndHandler((action, args) => {
            
            });
            sequenceNode.AddNode(preAction);
        }


        return sequenceNode;
    }

    /// <summary>
    /// Story entry point. It starts from the `DianXuan_YiFu_2` view, and the story id picks the
    /// internal sequence when the logic node starts: "08000005" selects
    /// `CreateClothHangInternalTaskForStory2`, and any other value, including null, selects
    /// `CreateClothHangInternalTaskForStory`.
    /// </summary>
    public static MyBehaviorTree CreateClothHangTaskForStory(string stroyID = null)
    {
        var cameraViewInfo = GameObject.Find("HangCloth/DianXuan_YiFu_2").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

        var bTree = new MyBehaviorTree(string.Empty);
        var sequenceNode = new SequenceNode(bTree, string.Empty);

        {
            var loadData = new ActionNode(bTree);
            loadData.SetStartHandler((node, args) =>
            {
                string goName = "HangClothTaskInfo";
                string path = "Task/HangCloth/" + goName;
                GameObject pathInst = null;
                LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new Type[1], resObjArr =>
                {
                    GameObject go = resObjArr[0] as GameObject;
                    pathInst = GameObject.Instantiate(go);
                });
                pathInst.name = goName;
            });
            sequenceNode.AddNode(loadData);
        }


        {
            var logicAction = new ActionNode(bTree, (node, args) =>
            {
                var parentNode = args as ParentNode;
                return parentNode.Update();
            });
            logicAction.SetStartHandler((node, args) => {


                if (stroyID == "08000005")
                {
                    var parentNode = CreateClothHangInternalTaskForStory2(bTree, HangClothTaskInfo.Instance);
                    node.actionArgs = parentNode;

                }
                else {
                    var parentNode = CreateClothHangInternalTaskForStory(bTree, HangClothTaskInfo.Instance);
                    node.actionArgs = parentNode;
                }

            });

            sequenceNode.AddNode(logicAction);
        }


        bTree.SetRootNode(sequenceNode);
        bTree.AddStartHandler((tree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
        });



        return bTree;
    }

    /// <summary>
    /// Shortest story sequence. It spawns the folded cloths and places the character at the third
    /// point of spline two with a fixed yaw, glides the camera from `DianXuan_YiFu_2` to
    /// `XuanGua_YiFu_3` in one second while `YaoTou` plays, then runs the same cloth loop, dog
    /// return, UI slide-out and praise ending as the normal task.
    /// </summary>
    public static ParentNode CreateClothHangInternalTaskForStory2(MyBehaviorTree bTree, HangClothTaskInfo clothTaskInfo)
    {
        var sequenceNode = new SequenceNode(bTree, string.Empty);

        Animator charAnimator = clothTaskInfo.charTran.GetComponentInChildren<Animator>();
        var parallelNode = new ParallelAndNode(bTree, string.Empty);

        var spriteNode = new SequenceNode(bTree, string.Empty);


        var startNode11 = new ActionNode(bTree, null, null);
        startNode11.SetStartHandler((node, args) => {
 
            clothTaskInfo.CreateFoldCloth();
            // `GetChild(2)` is the third child of `splineInfo2`, so that transform needs at least
            // three children.
            clothTaskInfo.charTran.position = clothTaskInfo.splineInfo2.transform.GetChild(2).position;
            clothTaskInfo.charTran.eulerAngles = new Vector3(0, -83.715f, 0);
        });
        spriteNode.AddNode(startNode11);


        var upnode = new ParallelAndNode(bTree, string.Empty);


        var cameraViewInfo1 = UnityEngine.GameObject.Find("/HangCloth/DianXuan_YiFu_2").GetComponent<CameraViewInfo>();
        var cameraViewInfo2 = UnityEngine.GameObject.Find("/HangCloth/XuanGua_YiFu_3").GetComponent<CameraViewInfo>();

        var cameraAction = new MoveCameraAction(bTree, UnityEngine.Camera.main.transform, cameraViewInfo1.camera, cameraViewInfo2.camera, 1.0f);
        upnode.AddNode(cameraAction);
        


        var downnode = new SequenceNode(bTree, string.Empty);
        {
            var waitAct = new WaitTimeAction(bTree, 0.2f);
            waitAct.SetStartHandler((node, args) =>
            {
                charAnimator.Play(DaTouErZiAnim.YaoTou, -1, 0);
                charAnimator.Update(0);
                var animInfoArr = charAnimator.GetCurrentAnimatorClipInfo(0);
                waitAct.time = animInfoArr[0].clip.length;

            });
            waitAct.SetEndHandler((node, args) =>
            {

                charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);

            });
            downnode.AddNode(waitAct);
        }
        upnode.AddNode(downnode);

        spriteNode.AddNode(upnode);


        {
            var checkClick = new ActionNode(bTree, (node, args) =>
            {
                return (BTreeState)args;
            });

            checkClick.SetStartHandler((node, args) => {

                Utility.SetTouchMask(UnityEngine.Camera.main, (int)(LayerInfo.CiWoInteractLayerMask) | (int)(LayerInfo.ClearUpLayerMask));

                // `actionArgs` is set to `Success` at start, so the update returns `Success` on
                // its first call. The handlers installed below only hide `hand_UI_2` and clear
                // themselves on the first click.
                checkClick.actionArgs = BTreeState.Success;

                Action<EventInterface.EventHandler> SetClickHandler = (clickFun) =>
                {
                    clothTaskInfo.hand_UI_2.SetActive(false);

                    var intefaceDog = clothTaskInfo.dogTran.GetComponent<EventInterface>();
                    intefaceDog.SetClickHandler(clickFun);

                    foreach (var keyValue in clothTaskInfo.clothTran2TypeInfoDict)
                    {
                        var intefaceCloth = keyValue.Key.GetComponent<EventInterface>();
                        intefaceCloth.SetClickHandler(clickFun);
                    }
                };

                SetClickHandler((UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) => {

                    SetClickHandler(null);

                });

            });
            checkClick.SetEndHandler((node, args) => {
                Utility.SetTouchMask(UnityEngine.Camera.main, (int)LayerInfo.NullMask);
            });
            spriteNode.AddNode(checkClick);
        }
        parallelNode.AddNode(spriteNode);
        sequenceNode.AddNode(parallelNode);


        var checkHangCloth = new CheckHangClothAction(bTree, clothTaskInfo);
        sequenceNode.AddNode(checkHangCloth);

        //小狗无事可做：跑回来，坐在别针旁
        Vector3[] posArr = new Vector3[] { clothTaskInfo.dogPlaceInfo.position, Vector3.zero, clothTaskInfo.dogHangInfo.position };
        posArr[1] = Vector3.Slerp(posArr[0], posArr[2], 0.3f);
        var moveAction3 = new MoveForwardAction(bTree, clothTaskInfo.dogTran, posArr, moveSpeed);
        moveAction3.SetStartHandler((node, args) => clothTaskInfo.dogAnimator.Play(DogAnim.A_Run));
        moveAction3.SetEndHandler((node, args) =>
        {
        });
        sequenceNode.AddNode(moveAction3);

        var dogPawAction = new ActionNode(bTree, null, null);
        dogPawAction.SetStartHandler((node, args) => {
            Vector3 forward = Camera.main.transform.position;
            forward.y = clothTaskInfo.dogTran.position.y;
            forward = (forward - clothTaskInfo.dogTran.position).normalized;
            clothTaskInfo.dogTran.forward = forward;
            clothTaskInfo.dogAnimator.Play(DogAnim.B_Paw);
        });
        sequenceNode.AddNode(dogPawAction);

        {

            var preAction = new WaitTimeAction(bTree, 1.0f);
            preAction.SetStartHandler((action, args) => {

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.endPos3;
                LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.beginPos3, 1.0f);
                preAction.time = 1.0f;
            });
            preAction.SetEndHandler((node, args) => {

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");
                image.gameObject.SetActive(false);

            });
            sequenceNode.AddNode(preAction);
        }

        string[] soundName = new string[] { SoundName.ok_jixunuli, SoundName.ok_nizhenbang,
                                    SoundName.ok_nizhenliaobuqi , SoundName.ok_taibangla , SoundName.ok_zuodezhenhao   };

        {
            var parallelNode2 = new ParallelAndNode(bTree, string.Empty);

            var preAction = new WaitTimeAction(bTree, 1.0f);
            preAction.SetStartHandler((node, args) => {
                clothTaskInfo.taskOkParticle.Play();
                EffectSound.PlaySound(SoundName.share_starflash, false);
                charAnimator.Play(DaTouErZiAnim.XiuXianDaiJi);
            });
            preAction.SetEndHandler((node, args) => {
                clothTaskInfo.taskOkParticle.Stop();
            });

            parallelNode2.AddNode(preAction);

            TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree, parallelNode2
            , clothTaskInfo.charTran.GetChild(0).GetComponent<Animator>()
            , soundName[UnityEngine.Random.Range(0, soundName.Length)]);

            sequenceNode.AddNode(parallelNode2);
        }
        
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1.5f);


        return sequenceNode;
    }
}
