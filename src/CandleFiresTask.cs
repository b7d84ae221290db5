/*
 * Builds and runs a behavior tree for an interactive scene: a scripted intro, a lighter and candle
 * the player drags, a fire, a choice of one of three tools to deal with it, and a closing
 * dialogue. CreateCandleFiresTask makes the outer tree, loads and instantiates the scene prefab,
 * and only then builds the inner sequence from CreateCandleFiresInternalTask, which it ticks by
 * hand from an ActionNode. The inner sequence is a chain of waits, animation plays, camera cuts
 * and moves made with the Z_ helpers, plus nested ActionNode subclasses for the interactive steps.
 * Each interactive node returns Running until its pointer-drag handlers set a flag. Two static
 * flags carry results between nodes: the tool nodes set them in OnEnd, SelectionTool reads
 * m_IsOver, and the later camera cut reads and clears both.
 */
using System;
using UnityEngine;

using UnityEngine.EventSystems;
using LuaFramework;
using UnityEngine.UI;

/// <summary>
/// Static factory and helpers for the tree. The nested node classes reach the private static flags
/// and the Z_ helpers directly, because they are declared inside this class.
/// </summary>
public class CandleFiresTask
{
    #region 执行序列
    /// <summary>
    /// 蜡烛任务序列
    /// </summary>
    public static ParentNode CreateCandleFiresInternalTask(MyBehaviorTree bTree,CandleFiresTaskInfo clothTaskInfo)
    {
        // Children run in the order they are added. Each Z_ helper appends to the node it is
        // given, so the order of calls below is the playback order.
        SequenceNode seqNode = new SequenceNode(bTree);

        #region 大头儿子动画播放
        // The callback is the wait's end handler, so these animations start only after the 2
        // seconds have passed, not when the wait begins.
        Z_WaitTimer(bTree, seqNode, 2f, delegate
        {
            // Plays the default clip of each legacy Animation component. The objects must already
            // be active, or nothing shows.
            clothTaskInfo.DATOU_CIWO.GetComponent<Animation>().Play();

            clothTaskInfo.obj_DTEZ.GetComponent<Animation>().Play();
            clothTaskInfo.obj_DTEZ_Ha.GetComponent<Animation>().Play();
        });
        #endregion

        
        #region 精策动画播放
        // This parallel node is filled now but appended at the end of the region. The two action
        // nodes added in between therefore come before it in the sequence, and their start
        // handlers fire first.
        ParallelAndNode pn = new ParallelAndNode(bTree);

        // No follow-up state name is passed, so the wait lasts the clip length and no crossfade
        // follows.
        Z_AnimatorPlay(bTree, pn, clothTaskInfo.jingChe.GetComponent<Animator>(), "JingChe@YaoKong");

        // The repeat after 6.5 seconds is timed by LeanTween, not by the tree. The sequence does
        // not wait for it and moves on into the animator wait.
        Z_AddToNode(bTree, seqNode, delegate
        {
            Z_PlayAudioClip(SoundName.jingCheAudio);
            LeanTween.delayedCall(6.5f, () =>
            {
                Z_PlayAudioClip(SoundName.jingCheAudio); 
            });
        });

        // LeanTween timeline, counted from when this node starts: at 3 seconds the audio plays and
        // DATOU_CIWO hides, and at 4 seconds obj_DTEZ_Ha hides. This overlaps the animator wait
        // added next.
        Z_AddToNode(bTree, seqNode, delegate
        {
            LeanTween.delayedCall(3.0f, () =>
            {
                Z_PlayAudioClip(SoundName.laZhu_JuQing00);
                // Hiding this object after its Animation was started at the first wait also stops
                // it being drawn, so the hides are timed to land partway through the animator
                // clip.
                clothTaskInfo.DATOU_CIWO.SetActive(false);
                LeanTween.delayedCall(1.0f, () =>
                {
                    clothTaskInfo.obj_DTEZ_Ha.SetActive(false);
                });
            });
        });

        // Appended only now, so the audio scheduling above has already run when the animator wait
        // begins.
        seqNode.AddNode(pn);
        #endregion


        #region 相机切换
        /**********************************************************切换相机视角***************************************************************/
        Z_WaitTimer(bTree, seqNode, 2f, delegate
        {
            // rotateY turns obj_DTEZ to an absolute 125 degrees about Y over 1.5 seconds, in step
            // with the following 2-second wait.
            LeanTween.rotateY(clothTaskInfo.obj_DTEZ, 125f, 1.5f);
        });

        // Second 2-second wait: the voice line plays as the wait ends, and a further 2-second wait
        // follows before the cut. That puts the cut about 6 seconds after the animator clip ends.
        Z_WaitTimer(bTree, seqNode,2f,delegate {
            Z_PlayAudioClip(SoundName.laZhu_JuQing06);
        });

        // Plain delay with no handler; it gives the voice line time to play before the screen
        // transition starts.
        Z_WaitTimer(bTree, seqNode, 2f);


        // All scene changes in this delegate run inside the UISwitchView transition callback, so
        // the swap happens while the transition covers the view. The node stays Running until the
        // transition stops playing.
        Z_ShotCut(bTree, seqNode, delegate
        {
            // The camera object is looked up by hierarchy path each time the cut runs, so renaming
            // or moving CameraB in the scene breaks this step.
            CameraViewInfo camViewInfo = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camViewInfo);
            camViewInfo.LoadCameraInfo(clothTaskInfo.onlyCamera);




            // Hides objects from the previous shot. The later cut to CameraC hides _daHuoJi and
            // _laZhu the same way.
            clothTaskInfo.obj_DTEZ.SetActive(false);
            clothTaskInfo.jingChe.SetActive(false);
           
            //环境改为黑暗
            
                clothTaskInfo.diMian.GetComponent<MeshRenderer>().material = clothTaskInfo.diMianMaterial_an;
                // The dark materials set here are swapped back to the _liang set in the CameraC
                // cut. The floor, wall and first child of chuangTouGui must stay paired between
                // the two places.
                clothTaskInfo.qiangMian.GetComponent<MeshRenderer>().material = clothTaskInfo.qiangMian_an;
                clothTaskInfo.chuangTouGui.GetChild(0).GetComponent<MeshRenderer>().material = clothTaskInfo.chuangTouGui_an;

            
           
        });

        // Camera.main and the two transforms' position and euler angles are read when this line
        // builds the nodes, not when they run. Vector3 values are copied, so moving camera_B or
        // camera_B1 later has no effect on this move.
        Z_ObjMoveAndRotate(bTree, seqNode, Camera.main.transform, clothTaskInfo.camera_B, clothTaskInfo.camera_B1, 1f, 1.5f, 1.5f);
        #endregion

        #region 笨笨和大头儿子聊天
        // DATOU_PAZHE must be activated before tweening or playing its Animator. An inactive
        // Animator does not play the state.
        Z_AddToNode(bTree, seqNode, delegate
        {
            clothTaskInfo.DATOU_PAZHE.SetActive(true);

          // moveX tweens the world X to 0 over 2 seconds. The reverse at the end of the region
          // moves it to -0.25, which assumes this is where it started.
          LeanTween.moveX( clothTaskInfo.DATOU_PAZHE, 0f, 2f);

            // The animator is taken from child index 1, so the child order of DATOU_PAZHE in the
            // prefab is part of the contract. The speech calls below use the same child.
            clothTaskInfo.DATOU_PAZHE.transform.GetChild(1).GetComponent<Animator>().Play("Char_Datouerzi_01@ZhaoWanJu");
           
        });

        // The speech call gets the clip name and the same child Animator. It runs at the end of a
        // 2-second wait, matching the 2-second slide in.
        Z_WaitTimer(bTree, seqNode, 2f,delegate {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.laZhu_JuQing01, clothTaskInfo.DATOU_PAZHE.transform.GetChild(1).GetComponent<Animator>(), 0);
        });




        // The 6-second wait gives the first voice line time to play before the bubble appears. The
        // bubble hides itself 2.5 seconds later on a LeanTween timer, not by the tree.
        Z_WaitTimer(bTree, seqNode, 6, delegate {

            clothTaskInfo._bubbleUI.SetActive(true);
            LeanTween.delayedCall(2.5f, ()=>
            { clothTaskInfo._bubbleUI.SetActive(false); });
            
        });


        Z_WaitTimer(bTree, seqNode, 1f, delegate {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.laZhu_JuQing02, clothTaskInfo.DATOU_PAZHE.transform.GetChild(1).GetComponent<Animator>(), 0);
            
        });

        // The pause leaves room for the second line before the character slides out.
        Z_WaitTimer(bTree, seqNode, 1.5f);

        // The exit tween and the delayed deactivation both last 2 seconds, so the object hides as
        // it reaches -0.25. The sequence does not wait for either.
        Z_AddToNode(bTree, seqNode, delegate
        {
            LeanTween.moveX(clothTaskInfo.DATOU_PAZHE,-0.25f, 2f);
            LeanTween.delayedCall(2f, () =>
            {
                clothTaskInfo.DATOU_PAZHE.SetActive(false);
            });
            
        });
        #endregion

        /***********************************点燃蜡烛***********************************/
        Z_ObjMoveAndRotate(bTree, seqNode, Camera.main.transform, clothTaskInfo.camera_B1, clothTaskInfo.camera_B, 3f, 1.5f, 1.5f);
        // The candle and then the lighter are activated and tweened to fixed points 1 second and
        // 1.5 seconds after the camera move completes. The lighter's 1-second tween ends during
        // the wait it overlaps.
        Z_WaitTimer(bTree, seqNode, 1f, delegate {
            clothTaskInfo._laZhu.SetActive(true);
            LeanTween.move(clothTaskInfo._laZhu, clothTaskInfo.lazhu_fixedPoint, 1f);
        });
       
        Z_WaitTimer(bTree, seqNode, 0.5f, delegate {
            clothTaskInfo._daHuoJi.SetActive(true);
            LeanTween.move(clothTaskInfo._daHuoJi, clothTaskInfo.dahuoji_fixedPoint, 1f);
        });

        // Blocks the sequence until the player drags the lighter onto _dianLaZhuChuFa. See
        // LighterClickAndDraw.
        LighterClickAndDraw lighterNode = new LighterClickAndDraw(bTree, clothTaskInfo);
        seqNode.AddNode(lighterNode);

        // Runs 2 seconds after the lighter node succeeds: the candle flame turns on, then 1 second
        // later the lighter flame turns off and its Animation crossfades almost at once (0.01
        // seconds) into Dahuo_02.
        Z_WaitTimer(bTree, seqNode, 2f, delegate {
            clothTaskInfo._lazhuEff.SetActive(true);
            LeanTween.delayedCall(1f, delegate {
                clothTaskInfo._dahuojiEff.SetActive(false);
                clothTaskInfo._daHuoJi.GetComponent<Animation>().CrossFade("Dahuo_02", 0.01f);
            });
        });

        // Moves the lighter from the lighting pose back to its fixed point after a 1-second wait.
        // Both end transforms are captured now, while the inner tree is being built.
        Z_ObjMoveAndRotate(bTree, seqNode, clothTaskInfo._daHuoJi.transform, clothTaskInfo.dahuojiEnd_dianHuo.transform, clothTaskInfo.dahuoji_fixedPoint.transform, 1f, 0.5f, 0.5f);
        // After the move, the lighter is tweened off to its end point, clearing the table for the
        // candle-drag step.
        Z_WaitTimer(bTree, seqNode, 0.5f, delegate {
            LeanTween.move(clothTaskInfo._daHuoJi, clothTaskInfo.dahuojiEnd_fixedPoint.transform, 1f);
        });

        /*************************************蜡烛划亮***************************************/
        DrawCandle drawCandleNode = new DrawCandle(bTree, clothTaskInfo);
        // Blocks until the candle drag sets _chuangBian_Eff active. See DrawCandle.OnUpdate.
        seqNode.AddNode(drawCandleNode);

        Z_WaitTimer(bTree, seqNode, 3f);

        // Cut to CameraC once the fire has started. The room goes back to the lit materials, and
        // the fire and smoke effects come on.
        Z_ShotCut(bTree, seqNode, delegate
        {
            CameraViewInfo camViewInfo = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();

            // beiZiObj switches material at the same moment as the view change, hidden by the
            // transition.
            clothTaskInfo.beiZiObj.GetComponent<MeshRenderer>().material = clothTaskInfo.beiZiMaterial;  


            CameraViewInfo.SwitchSceneView(camViewInfo);
            camViewInfo.LoadCameraInfo(clothTaskInfo.onlyCamera);




            clothTaskInfo._daHuoJi.SetActive(false);
            clothTaskInfo._laZhu.SetActive(false);

            clothTaskInfo._changEff.SetActive(true);
            clothTaskInfo.heiYan_Eff.SetActive(true);

            // Reverses the dark materials set in the CameraB cut, in the same three places.
            clothTaskInfo.chuangTouGui.GetChild(0).GetComponent<MeshRenderer>().material = clothTaskInfo.chuangTouGui_liang;
            clothTaskInfo.diMian.GetComponent<MeshRenderer>().material = clothTaskInfo.diMianMaterial_liang;
            clothTaskInfo.qiangMian.GetComponent<MeshRenderer>().material = clothTaskInfo.qiangMian_liang;
            
        });

        Z_WaitTimer(bTree, seqNode, 2f);
        //滑下排花工具ui
        Z_AddToNode(bTree, seqNode, delegate
        {
            // The tool bar is activated before its slide. endPoint.localPosition is read when this
            // handler runs, and the slide back in SelectionTool uses startPoint in the same way.
            clothTaskInfo.toolUI.gameObject.SetActive(true);
            LeanTween.move(clothTaskInfo.toolUI, clothTaskInfo.endPoint.localPosition, 1f).setEase(LeanTweenType.easeInOutBounce);
            Z_PlayAudioClip(SoundName.laZhu_UI04);
        });

        // SelectionTool registers its button listeners in its constructor, so they are attached as
        // soon as this inner tree is built, not when the node starts.
        SelectionTool toolNode = new SelectionTool(bTree, clothTaskInfo);
        seqNode.AddNode(toolNode);
        #region 使用排花

        Z_WaitTimer(bTree, seqNode, 2f);

        #region 切换相机动作
        // Final cut after whichever tool was used. Unlike the CameraB and CameraC cuts, this one
        // does not call LoadCameraInfo.
        Z_ShotCut(bTree, seqNode, delegate
        {
            CameraViewInfo camViewInfo = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camViewInfo);
            // Clears the static flag set by the tool node's OnEnd. A SelectionTool from a later
            // build of the tree would otherwise succeed on its first update.
            m_IsOver = false;


           

             // m_IsCloseEff is set only by T_SmokeMask.OnEnd. That path does not turn off the
             // fire, unlike the bucket and extinguisher, so the fire effects and the first
             // AudioSource on the info object are stopped here. isClodeEff on the info object
             // triggers the same cleanup.
             if (m_IsCloseEff || clothTaskInfo.isClodeEff == true)
            {
                clothTaskInfo._chuangBian_Eff.SetActive(false); //火焰特效
                clothTaskInfo._changEff.SetActive(false);

                clothTaskInfo.GetComponent<AudioSource>().Stop();

            }



            // Swaps the running character for the end-scene characters, and hides all tools and
            // drag objects whichever one was chosen.
            clothTaskInfo.DATOU_HUO_RUN.SetActive(false);
            clothTaskInfo.DATOU_BABA.SetActive(true);
            clothTaskInfo.DATOU_END.SetActive(true);

            clothTaskInfo._MieHuoQi.gameObject.SetActive(false);
            clothTaskInfo._ShuiTong.gameObject.SetActive(false);

            clothTaskInfo._fangDingNongYan_Eff.SetActive(false);

            clothTaskInfo.drag_ST.gameObject.SetActive(false);
            clothTaskInfo.drag_MHQ.gameObject.SetActive(false);
            // Both flags are cleared after use, so they do not carry into a later run.
            m_IsCloseEff = false;
            clothTaskInfo.isClodeEff = false;
        });
        #endregion

        Z_WaitTimer(bTree, seqNode, 1f, delegate {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtezsorry, clothTaskInfo.DATOU_END.GetComponent<Animator>(), 0);
        });

        #endregion

        // Pause so the apology line can finish before the next parallel block starts.
        Z_WaitTimer(bTree, seqNode, 4.7f);
        #region 大头儿子处理火焰

        // Runs the voice line and the Motou animator state together. When the Motou wait ends,
        // Z_AnimatorPlay crossfades into daijizhayan.
        ParallelAndNode ppNode = new ParallelAndNode(bTree);

        Z_AddToNode(bTree, ppNode, delegate {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing09, clothTaskInfo.DATOU_BABA.GetComponent<Animator>(), 0);
        });

        // The wait inside lasts the length of the clip found for Motou, so the block's length
        // follows that clip.
        Z_AnimatorPlay(bTree, ppNode, clothTaskInfo.DATOU_BABA.GetComponent<Animator>(), "Motou",
            "daijizhayan");

        seqNode.AddNode(ppNode);

        #endregion

        #region 救援完成配置




        // The end voice plays half a second after the parallel block. The 5.8-second wait after it
        // gives the line time to play.
        Z_WaitTimer(bTree, seqNode, 0.5f, delegate {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.laZhu_JuQing05,  clothTaskInfo.DATOU_BABA.GetComponent<Animator>(), 0);
        });

        Z_WaitTimer(bTree, seqNode, 5.8f);

        // This overload is handed the tree and the sequence, unlike the handler-based speech calls
        // above.
        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree,seqNode,clothTaskInfo.DATOU_END.GetComponent<Animator>(),SoundName.laZhu_Wozhidaole);
        
        // A final 1-second wait before the inner sequence can finish.
        WaitTimeAction timeAction = new WaitTimeAction(bTree, 1.0f);

        seqNode.AddNode(timeAction);
        #endregion

        // The sequence is returned without being attached to the tree. The caller must keep
        // calling its Update, as taskNode in CreateCandleFiresTask does.
        return seqNode;
    }
    #endregion


    #region 创建任务
    /// <summary>
    /// 创建行为树
    /// </summary>
    static public MyBehaviorTree CreateCandleFiresTask()
    {
        // Switches to CameraA and sets the touch mask to LayerInfo.NullMask before the tree
        // exists, so input is masked from the start.
        CameraViewInfo camViewInfo = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(camViewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode seqNode = new SequenceNode(bTree);

        // First step of the outer sequence: load and instantiate the scene prefab that supplies
        // CandleFiresTaskInfo.
        ActionNode creatobject = new ActionNode(bTree);
        creatobject.SetStartHandler(delegate
        {
            string Task_Path = "CandleFiresTaskInfo";
            string Ab_Path = "Task/CandleFires/" + Task_Path;
            GameObject pathInst = null;
            // pathInst is set inside the callback, so the rename below relies on the callback
            // having run before LoadAssetSync returns. Otherwise pathInst is still null on the
            // next line.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { Ab_Path }, new Type[1], delegate (UnityEngine.Object[] resObjArr)
            {

                GameObject go = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate(go);

            });
            // Instantiate gives the object a (Clone) suffix. Renaming it to CandleFiresTaskInfo is
            // what makes the GameObject.Find paths in SelectionTool, which start with that name,
            // resolve.
            pathInst.name = Task_Path;

        });
        seqNode.AddNode(creatobject);
        // The update delegate ticks the inner sequence stored in actionArgs and returns its state.
        // The outer node is Running, Success or failing exactly as the inner sequence is.
        ActionNode taskNode = new ActionNode(bTree,delegate (ActionNode action, object args) {
            ParentNode parentNode = (args as ParentNode);
            return parentNode.Update();
        });
        // The inner sequence is built in the start handler, after creatobject has run, so
        // CandleFiresTaskInfo.Instance and all objects the builders read exist by then.
        taskNode.SetStartHandler(delegate {
            ParentNode node = CreateCandleFiresInternalTask(bTree,CandleFiresTaskInfo.Instance);
            taskNode.actionArgs = node;
        });
        seqNode.AddNode(taskNode);



        #region 任务树回调
        bTree.SetRootNode(seqNode);
        // The background music loops from tree start. The complete handler stops it for any final
        // state.
        bTree.AddStartHandler(delegate (MyBehaviorTree tree) {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        // Also stops the music on a non-success completion, since the state argument is ignored.
        bTree.AddCompleteHandler(delegate (MyBehaviorTree tree, BTreeState state) {
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        #endregion
        return bTree;
    }
    #endregion

    #region 辅助方法
    /// <summary>
    /// 物体的旋转和移动方法
    /// </summary>
	static public ParentNode Z_ObjMoveAndRotate(MyBehaviorTree bTree, ParentNode parentNode, Transform A ,  Transform A1,  Transform A2, float timer = 0, float rotateSpeed = 0, float moveSpeed = 0)
	{
		// The wait comes first, then rotation and movement run side by side. timer defaults to 0,
		// and the two speeds are passed unchanged to RotateAction and MoveAction.
		Z_WaitTimer(bTree, parentNode, timer);
		ParallelAndNode pNode = new ParallelAndNode(bTree);
		// Euler angles and positions are read into Vector3 copies here. The move always uses the
		// poses A1 and A2 had when this helper was called.
		RotateAction rNode = new RotateAction(bTree, A, A1.eulerAngles, A2.eulerAngles, rotateSpeed);
		pNode.AddNode(rNode);
        MoveAction moveNode = new MoveAction(bTree, A, new Vector3[] { A1.position, A2.position }, moveSpeed);
		pNode.AddNode(moveNode);
        parentNode.AddNode(pNode);
		return parentNode;
	}

    /// <summary>
    /// 延时方法
    /// </summary>
	static public ParentNode Z_WaitTimer(MyBehaviorTree bTree, ParentNode parentNode, float timer,ActionNode.ActionNodeHandler act = null)
	{
		// A null act is passed on to SetEndHandler as is, which is the case for the plain delays
		// in the sequence.
		WaitTimeAction waitNode = new WaitTimeAction(bTree, timer);
        waitNode.SetEndHandler(act);
		parentNode.AddNode(waitNode);
		return parentNode;
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    static public void Z_PlayAudioClip(string str)
    {
        // PlayClipAtPoint plays a one-shot at the main camera's position through a temporary
        // source, so these sounds cannot be stopped or looped from here.
        var clip = SoundName.CreateAudioClip(str);
        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
    }


    /// <summary>
    /// 播放动画
    /// </summary>
    static public ParentNode Z_AnimatorPlay(MyBehaviorTree bTree, ParentNode parentNode, Animator ani, string aniName, string aniClipName = null, float timer = 0)
    {
        // The wait time of 1 is only a placeholder. The start handler replaces it with the clip
        // length minus timer before the wait counts down.
        var waitTimeNode = new WaitTimeAction(bTree,1);
        waitTimeNode.SetStartHandler(delegate {
            AnimationClip clip = Utility.GetAnimatorClip(ani, aniName);
            // Example: a clip of 3.2 seconds with timer 0.2 gives a 3.0-second wait. The crossfade
            // to aniClipName then begins 0.2 seconds before the clip would end. The clip is looked
            // up with the same name passed to Play.
            waitTimeNode.time = clip.length-timer;
            ani.Play(aniName);
        });
        waitTimeNode.SetEndHandler(delegate {
            //当前aniClipName为null说明该动画状态已经没有下一个动画状态了(即没有动作衔接)所以不用另外进行CrossFade到下个状态
            if (aniClipName != null)
            {
                ani.CrossFade(aniClipName, .1f);
            }
        });
        parentNode.AddNode(waitTimeNode);
        return parentNode;
    }

    /// <summary>
    /// Wraps a delegate as the start handler of a bare ActionNode. The delegate runs when the
    /// sequence reaches the node.
    /// </summary>
    static public ParentNode Z_AddToNode(MyBehaviorTree bTree ,ParentNode parentNode,ActionNode.ActionNodeHandler act)
    {
        ActionNode actionNode = new ActionNode(bTree);
        actionNode.SetStartHandler(act);
        parentNode.AddNode(actionNode);
        return parentNode;
    }

    /// <summary>
    /// 切换相机视角
    /// </summary>
    static public ParentNode Z_ShotCut(MyBehaviorTree bTree, ParentNode parentNode,Action anonymousFun)
    {
        // Succeeds on the first update after UISwitchView stops playing. If IsPlaying is already
        // false at that update, the node finishes at once.
        ActionNode actNode = new ActionNode(bTree, delegate (ActionNode action, object args) {
            if (UISwitchView.IsPlaying())
            {
                return BTreeState.Running;
            }
            else
            {
                return BTreeState.Success;
            } 

        });
        actNode.SetStartHandler(delegate
        {
            // The scene-changing delegate is handed to the 2-second transition, so it runs at the
            // point the transition calls it.
            UISwitchView.ShowView(2f, anonymousFun);
        });
        parentNode.AddNode(actNode);
        return parentNode;
    }
    #endregion

    #region 私有变量

    /// <summary>
    /// 是否是关闭粒子
    /// </summary>
    private static bool m_IsCloseEff=false;

    /// <summary>
    /// 工具处理是否结束
    /// </summary>
    private static bool m_IsOver = false;
    #endregion

    #region 节点
    /// <summary>
    /// 蜡烛点火
    /// </summary>
    class LighterClickAndDraw : ActionNode
    {
        /// <summary>
        /// Scene references shared with the builder. Every node in the task is given the same
        /// CandleFiresTaskInfo instance.
        /// </summary>
        CandleFiresTaskInfo candleFiresInfo;

        /// <summary>
        /// Set by _OnDraw when the lighter reaches the trigger. OnUpdate turns it into Success on
        /// the next tick.
        /// </summary>
        private bool isOver;

        private string DAHUOJI = "dahuoji01";


        public LighterClickAndDraw(MyBehaviorTree behaviorTree, CandleFiresTaskInfo info)
            : base(behaviorTree)
        {
            this.candleFiresInfo = info;

        }



        protected override void OnStart()
        {
            // The lighter, its children and grandchildren move to layer 11 for this step. Deeper
            // descendants keep their layer. OnEnd puts the same levels back on layer 0, not on
            // their earlier layer.
            candleFiresInfo._daHuoJi.layer = 11;
            for (int i = 0; i < candleFiresInfo._daHuoJi.transform.childCount; i++)
            {
                candleFiresInfo._daHuoJi.transform.GetChild(i).gameObject.layer = 11;
                for (int j = 0; j < candleFiresInfo._daHuoJi.transform.GetChild(i).childCount; j++)
                { 
                    if (candleFiresInfo._daHuoJi.transform.GetChild(i).childCount < 0)
                        continue;
                    candleFiresInfo._daHuoJi.transform.GetChild(i).GetChild(j).gameObject.layer = 11;
                }
                
            } 

            candleFiresInfo._dianLaZhuChuFa.SetActive(true);
            candleFiresInfo._dianLaZhuChuFa.layer = 11;
            // The drag handlers go on the lighter's EventInterface. OnEnd passes nulls to remove
            // them so the lighter cannot be dragged once this step is over.
            SetDrawObject(_OnBeginDraw, _OnDraw, _OnEndDraw);
        }

        protected override void OnEnd()
        {
            // Mirrors OnStart exactly, and also hides the trigger again.
            candleFiresInfo._daHuoJi.layer = 0;
            for (int i = 0; i < candleFiresInfo._daHuoJi.transform.childCount; i++)
            {
                candleFiresInfo._daHuoJi.transform.GetChild(i).gameObject.layer = 0;
                for (int j = 0; j < candleFiresInfo._daHuoJi.transform.GetChild(i).childCount; j++)
                {
                    if (candleFiresInfo._daHuoJi.transform.GetChild(i).childCount < 0)
                        continue;
                    candleFiresInfo._daHuoJi.transform.GetChild(i).GetChild(j).gameObject.layer = 0;
                }
                
            }

            candleFiresInfo._dianLaZhuChuFa.SetActive(false);
            candleFiresInfo._dianLaZhuChuFa.layer = 0;
            SetDrawObject(null, null, null);
            
        }

        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {

                return BTreeState.Success;
            }
            return BTreeState.Running;
        }


        void SetDrawObject(EventInterface.EventHandler _begin, EventInterface.EventHandler _draw, EventInterface.EventHandler _end)
        {
            // The lighter must carry an EventInterface component. It comes from the prefab.
            var obj = candleFiresInfo._daHuoJi.GetComponent<EventInterface>();
            obj.SetDragHandler(_begin, _draw, _end);
        }

        /// <summary>
        /// Only the first drag start lights the flame, plays the click sound and starts the
        /// Animation. The flame then stays active, so later drag starts do nothing here.
        /// </summary>
        void _OnBeginDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            // The activeSelf check also decides in _OnEndDraw whether the lighter springs back.
            if (!candleFiresInfo._dahuojiEff.activeSelf)
            {
                candleFiresInfo._dahuojiEff.SetActive(true);
                Z_PlayAudioClip(SoundName.dianYunDouKaiGuan);
                candleFiresInfo._daHuoJi.GetComponent<Animation>().Play();
            }
        }

        /// <summary>
        /// Keeps the lighter's screen depth and moves it under the pointer, so it follows the
        /// cursor in a plane facing the camera.
        /// </summary>
        void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            //获取unity的3D空间里面物体的坐标 
            Vector3 fromPos = Camera.main.WorldToScreenPoint(candleFiresInfo._daHuoJi.transform.position);

            //拿到物体在2D屏幕上的坐标，用鼠标所在点的坐标替换，z轴使用拖拽物体自身的z值
            Vector3 toPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, fromPos.z);

            //坐标转换
            Vector3 newpos = Camera.main.ScreenToWorldPoint(toPos);

            //位置重置
            candleFiresInfo._daHuoJi.transform.position = newpos;
            // The hit test compares names. Any object with the same name as _dianLaZhuChuFa under
            // the pointer counts. On a match the lighter tweens to the lighting pose, tilts to
            // -46.69 degrees on Z half a second later, and the step is marked done.
            if (data.pointerEnter!=null&&data.pointerEnter.gameObject.name == candleFiresInfo._dianLaZhuChuFa.name)
            {
                LeanTween.move(candleFiresInfo._daHuoJi, candleFiresInfo.dahuojiEnd_dianHuo, 0.3f);
                LeanTween.delayedCall(0.5f, () =>
                {
                    LeanTween.rotateZ(candleFiresInfo._daHuoJi, -46.69f, .5f);
                });
                isOver = true;
            }
        }

        /// <summary>
        /// After the flame is lit, each release tweens the lighter back to its fixed point in 0.5
        /// seconds.
        /// </summary>
        void _OnEndDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            if (candleFiresInfo._dahuojiEff.activeSelf)
            {
               LeanTween.move(candleFiresInfo._daHuoJi, candleFiresInfo.dahuoji_fixedPoint, 0.5f);
            }
        }
    }

    /// <summary>
    /// 划蜡烛
    /// </summary>
    class DrawCandle : ActionNode
    {
        CandleFiresTaskInfo candleFiresInfo;

        /// <summary>
        /// Only isAudioPlay is initialised to true here. isOver, isRotate and isTime start false.
        /// </summary>
        private bool isOver, isRotate, isTime, isAudioPlay = true;
        
        /// <summary>
        /// Cleared when the third-drag ignition path fires, which stops both ignition branches in
        /// OnUpdate from running again.
        /// </summary>
        private bool m_Rep = true;
        /// <summary>
        /// Holds the camera moves built on the first drag. OnUpdate ticks it each frame, because it
        /// is not part of the main sequence.
        /// </summary>
        ParallelAndNode parallelAndNode;

        /// <summary>
        /// timer feeds the isTime ignition path and timer2 the drag-count path. _OnEnd zeroes both
        /// on every release.
        /// </summary>
        float timer;
        float timer2;
        /// <summary>
        /// candleTime counts idle seconds while candleIsGo is true. After 5 seconds with no drag
        /// the guide hint appears. The first drag start clears candleIsGo, so the hint never
        /// returns.
        /// </summary>
        float candleTime;
        bool candleIsGo = true;
        /// <summary>
        /// Counts drag starts in the cycle 1, 2, 0, 1, and so on. See _OnBegin.
        /// </summary>
        int m_Iindex;

        public DrawCandle(MyBehaviorTree behaviorTree, CandleFiresTaskInfo info)
            : base(behaviorTree)
        {
            this.candleFiresInfo = info;
            parallelAndNode = new ParallelAndNode(bTree);
        }

        /// <summary>
        /// The candle and two levels of its children go to layer 11. The three draw zones go to
        /// layer 9 and are shown. OnEnd sets all of these to layer 0.
        /// </summary>
        protected override void OnStart()
        {
            candleFiresInfo._laZhu.layer = 11;            
            for (int i = 0; i < candleFiresInfo._laZhu.transform.childCount; i++)
            {
                candleFiresInfo._laZhu.transform.GetChild(i).gameObject.layer = 11;
                for (int j = 0; j < candleFiresInfo._laZhu.transform.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._laZhu.transform.GetChild(i).GetChild(j).gameObject.layer = 11;
                }
            }
            candleFiresInfo._laZhuDraw.SetActive(true);
            candleFiresInfo._laZhuDraw_2.SetActive(true);
            candleFiresInfo._laZhuDraw_3.SetActive(true);
            // The draw zones sit on their own layer, separate from the candle's layer 11.
            candleFiresInfo._laZhuDraw.layer = 9;
            candleFiresInfo._laZhuDraw_2.layer = 9;
            candleFiresInfo._laZhuDraw_3.layer = 9;
            SetDrawObject(_OnBegin, _OnDraw, _OnEnd);
        }

        protected override void OnEnd()
        {
            candleFiresInfo._laZhu.layer = 0;
            for (int i = 0; i < candleFiresInfo._laZhu.transform.childCount; i++)
            {
                candleFiresInfo._laZhu.transform.GetChild(i).gameObject.layer = 0;
                for (int j = 0; j < candleFiresInfo._laZhu.transform.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._laZhu.transform.GetChild(i).GetChild(j).gameObject.layer = 0;
                }
            }
            candleFiresInfo._laZhuDraw.SetActive(false);
            candleFiresInfo._laZhuDraw_3.SetActive(false);
            candleFiresInfo._laZhuDraw.layer = 0;
            candleFiresInfo._laZhuDraw_2.layer = 0;
            candleFiresInfo._laZhuDraw_3.layer = 0;
            SetDrawObject(null, null, null);
        }

        protected override BTreeState OnUpdate()
        {
            // Ticked even before any drag, while it is still empty, so the camera moves added in
            // _OnBegin start on the next frame.
            parallelAndNode.Update();

            // First ignition path. It is armed 1.5 seconds after the first drag start, and needs
            // the candle held away from lazhu_EndFixe for 0.5 seconds of frame time. A release
            // tweens the candle back and zeroes timer, which restarts the count. Unity's Vector3
            // comparison treats nearly equal positions as equal.
            if (isTime && m_Rep && candleFiresInfo._laZhu.transform.position != candleFiresInfo.lazhu_EndFixe.position)
            {
                timer += Time.deltaTime;
                if (timer >= 0.5f)
                {
                    timer = 0f;
                    candleFiresInfo._chuangBian_Eff.SetActive(true);
                    isTime = false;
                    LeanTween.move(candleFiresInfo._laZhu, candleFiresInfo.lazhu_EndFixe, 0.2f);
                    // A looping fire AudioSource is added to the info object. The CameraD cut and
                    // the tool nodes later stop whichever AudioSource GetComponent finds there.
                    var audioSource = candleFiresInfo.gameObject.AddComponent<AudioSource>();
                    audioSource.loop = true;
                    var audioClip = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
                    audioSource.clip = audioClip;
                    audioSource.Play();
                    Z_PlayAudioClip(SoundName.laZhu_JuQing04);
                }
            }

            // Second ignition path, on the second drag start, when m_Iindex becomes 2. Example:
            // the first drag gives 1, the second gives 2, and timer2 then counts. A release zeroes
            // timer2 but the count resumes, so the fire starts 0.5 seconds later unless a third
            // drag start resets m_Iindex to 0.
            if (m_Iindex == 2 && m_Rep)
            {
                timer2 += Time.deltaTime;
                if (timer2 >= 0.5f)
                {
                    timer2 = 0f;
                    candleFiresInfo._chuangBian_Eff.SetActive(true);
                    m_Rep = false;

                    var audioSource = candleFiresInfo.gameObject.AddComponent<AudioSource>();
                    audioSource.loop = true;
                    var audioClip = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
                    audioSource.clip = audioClip;
                    audioSource.Play();
                    Z_PlayAudioClip(SoundName.laZhu_JuQing04);
                }
            }


            // Idle hint: after 5 seconds without a drag start, guideTouch is shown once.
            if (candleIsGo)
            {
                candleTime += Time.deltaTime;
                if (candleTime >= 5)
                {
                    candleTime = 0;
                    candleIsGo = false;
                    candleFiresInfo.guideTouch.SetActive(true);
                }
            }
            



            // Either ignition path turns _chuangBian_Eff on, so the node succeeds in the same
            // frame that the fire starts.
            if (candleFiresInfo._chuangBian_Eff.activeSelf)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }


        void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
        {
            var obj = candleFiresInfo._laZhu.GetComponent<EventInterface>();
            obj.SetDragHandler(begin, draw, end);
        }

        /// <summary>
        /// Each drag start advances the counter, hides the guide and stops the idle timer.
        /// </summary>
        void _OnBegin(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            // Wraps 2 back to 0 on the third start, which disarms the second ignition path until
            // two more starts.
            m_Iindex += 1;
            if (m_Iindex > 2) { m_Iindex = 0; }

            candleIsGo = false;
            candleFiresInfo.guideTouch.SetActive(false);

            // Only the first drag builds the camera moves. Both the main camera and onlyCamera get
            // the same path from camera_B to camera_B2, so the two views stay matched.
            if (!isRotate)
            {
                SequenceNode seqNode = new SequenceNode(bTree);
                CandleFiresTask.Z_ObjMoveAndRotate(bTree, seqNode, Camera.main.transform, candleFiresInfo.camera_B, candleFiresInfo.camera_B2, 0.1f, 1f, 1f);

                SequenceNode seqNode2 = new SequenceNode(bTree);

                CandleFiresTask.Z_ObjMoveAndRotate(bTree, seqNode2, candleFiresInfo.onlyCamera.transform, candleFiresInfo.camera_B, candleFiresInfo.camera_B2, 0.1f, 1f, 1f);
                parallelAndNode.AddNode(seqNode);
                parallelAndNode.AddNode(seqNode2);
                isRotate = true;

                // 1.5 seconds after the first drag, the middle draw zone hides and the first
                // ignition path is armed.
                LeanTween.delayedCall(1.5f, () =>
                {
                    candleFiresInfo._laZhuDraw_2.SetActive(false);
                    isTime = true;
                });
            }

        }

        /// <summary>
        /// The candle follows the raycast hit on LayerInfo.DragLayerMask rather than a
        /// depth-preserving projection, so it slides over the surfaces in that mask.
        /// </summary>
        void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            Ray ray = Camera.main.ScreenPointToRay(data.position);

            RaycastHit hit;
            // When nothing in the mask is under the pointer, the candle stays where it was.
            bool ishit = Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.DragLayerMask);
            if (ishit)
            {
                float x = hit.point.x, y = hit.point.y, z = hit.point.z;
                // Height is clamped from below. Example: a hit at y = -0.1 places the candle at y
                // = -0.03.
                if (y < -0.03f)
                { y = -0.03f; }
                candleFiresInfo._laZhu.transform.position = new Vector3(x, y, z);
            }

            bool ishit1 = Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.DragLayerMask);
            if (ishit1)
            {
                // While the pointer is over _laZhuDraw_3, jingChe_Luan shows the lit material, and
                // the voice line plays on the first such frame only. Leaving the zone restores the
                // plain material.
                if (hit.collider.name == candleFiresInfo._laZhuDraw_3.name)
                {
                    candleFiresInfo.jingChe_Luan.GetComponent<MeshRenderer>().material = candleFiresInfo.jingCheMaterial_liang;

                    if (isAudioPlay == true)
                    {
                        Z_PlayAudioClip(SoundName.laZhu_JuQing03);
                        isAudioPlay = false;
                    }

                }
                else
                {
                    candleFiresInfo.jingChe_Luan.GetComponent<MeshRenderer>().material = candleFiresInfo.jingCheMaterial;
                }
            }
        }

        /// <summary>
        /// Every release sends the candle back to lazhu_EndFixe, resets the material and zeroes
        /// both ignition timers.
        /// </summary>
        void _OnEnd(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            LeanTween.move(candleFiresInfo._laZhu, candleFiresInfo.lazhu_EndFixe, 0.2f);
            candleFiresInfo.jingChe_Luan.GetComponent<MeshRenderer>().material = candleFiresInfo.jingCheMaterial;
            timer = 0f;
            timer2 = 0f;
        }
    }

    /// <summary>
    /// 工具选择
    /// </summary>
    class SelectionTool : ActionNode
    {
        CandleFiresTaskInfo candleFiresInfo;
        /// <summary>
        /// Starts empty. A button click appends exactly one tool node, and OnUpdate ticks it.
        /// </summary>
        SequenceNode toolBarNode;

        public SelectionTool(MyBehaviorTree behaviorTree, CandleFiresTaskInfo info)
            : base(behaviorTree)
        {
            this.candleFiresInfo = info;
            toolBarNode = new SequenceNode(behaviorTree); 
            // Each of the three click handlers does the same steps with its own tool. It removes
            // the drag components, hides the placeholder found by path, shows and tweens the real
            // tool, appends the tool's node, disables all three buttons and slides the bar back.
            candleFiresInfo.tool_shuitong.onClick.AddListener(delegate
            {
               
                // Destroy takes effect at the end of the frame, so the drag components stay on the
                // putTool objects for the rest of this click frame.
                for (int i = 0; i < candleFiresInfo.putTool.Length;i++)
                {
                    if (candleFiresInfo.putTool[i].gameObject.GetComponent<CandleFiresTaskDrag>()) //避免拖拽两个工具时出现报错信息
                        UnityEngine.Object.Destroy(candleFiresInfo.putTool[i].gameObject.GetComponent<CandleFiresTaskDrag>());
                    
                }
                // The path begins with the instance name given at creation, so the lookup depends
                // on that rename.
                GameObject.Find("CandleFiresTaskInfo/DragToolTrigger/PREFAB/ShuiTong (1)").SetActive(false);
                candleFiresInfo._ShuiTong.gameObject.SetActive(true);
                LeanTween.move(candleFiresInfo._ShuiTong.gameObject, candleFiresInfo.shuitong_fixedPoint, 1f);
                
                // The tool node is built at click time, so its constructor reads the scene state
                // of that moment.
                T_Bucket BucketNode = new T_Bucket(bTree, candleFiresInfo);
                toolBarNode.AddNode(BucketNode);
                // Disabling all three buttons keeps a second tool node from being appended to the
                // sequence.
                candleFiresInfo.tool_shuitong.interactable = false;
                candleFiresInfo.tool_miehuoqi .interactable = false;

                candleFiresInfo.tool_fangyanmianju.interactable = false;

                // startPoint.localPosition is read at click time, matching how the slide in read
                // endPoint.
                LeanTween.move(candleFiresInfo.toolUI, candleFiresInfo.startPoint.localPosition, 1f);
                Z_PlayAudioClip(SoundName.laZhu_UI03);
            });

            // Same steps as the bucket handler, with the extinguisher objects and node.
            candleFiresInfo.tool_miehuoqi.onClick.AddListener(delegate { //选择
                
                for (int i = 0; i < candleFiresInfo.putTool.Length; i++)
                {
                    if (candleFiresInfo.putTool[i].gameObject.GetComponent<CandleFiresTaskDrag>()) //避免拖拽两个工具时出现报错信息
                        UnityEngine.Object.Destroy(candleFiresInfo.putTool[i].gameObject.GetComponent<CandleFiresTaskDrag>());
                    
                }
                GameObject.Find("CandleFiresTaskInfo/DragToolTrigger/PREFAB/MieHuoQi (1)").SetActive(false);
                candleFiresInfo._MieHuoQi.gameObject.SetActive(true);
                LeanTween.move(candleFiresInfo._MieHuoQi.gameObject, candleFiresInfo.miehuoqi_fixedPoint, 1f);
                T_Extinguisher ExtinguisherNode = new T_Extinguisher(bTree, candleFiresInfo);
                toolBarNode.AddNode(ExtinguisherNode);

                candleFiresInfo.tool_shuitong.interactable = false;
                candleFiresInfo.tool_miehuoqi.interactable = false;

                candleFiresInfo.tool_fangyanmianju.interactable = false;

                LeanTween.move(candleFiresInfo.toolUI, candleFiresInfo.startPoint.localPosition, 1f);
                Z_PlayAudioClip(SoundName.laZhu_UI02);
            });

            // Same steps again for the smoke mask. Its node later sets m_IsCloseEff, because it
            // leaves the fire burning.
            candleFiresInfo.tool_fangyanmianju.onClick.AddListener(delegate { //选择
                
                for (int i = 0; i < candleFiresInfo.putTool.Length; i++)
                {
                    if (candleFiresInfo.putTool[i].gameObject.GetComponent<CandleFiresTaskDrag>()) //避免拖拽两个工具时出现报错信息
                        UnityEngine.Object.Destroy(candleFiresInfo.putTool[i].gameObject.GetComponent<CandleFiresTaskDrag>());
                    
                }
                GameObject.Find("CandleFiresTaskInfo/DragToolTrigger/PREFAB/fangyanmianju (1)").SetActive(false);
                candleFiresInfo._FangYanMianJu.gameObject.gameObject.SetActive(true);
                LeanTween.move(candleFiresInfo._FangYanMianJu.gameObject, candleFiresInfo.fangyanmianju_fixedPoint, 1f);
                T_SmokeMask smokeMaskNode = new T_SmokeMask(bTree, candleFiresInfo);
                toolBarNode.AddNode(smokeMaskNode);

                candleFiresInfo.tool_shuitong.interactable = false;
                candleFiresInfo.tool_miehuoqi.interactable = false;

                candleFiresInfo.tool_fangyanmianju.interactable = false;

                LeanTween.move(candleFiresInfo.toolUI, candleFiresInfo.startPoint.localPosition, 1f);
                Z_PlayAudioClip(SoundName.laZhu_UI01);
            });           

        }

        /// <summary>
        /// Every putTool object gets a CandleFiresTaskDrag while choosing is open. A click removes
        /// them all.
        /// </summary>
        protected override void OnStart()
        {
          

            for (int i = 0; i < candleFiresInfo.putTool.Length;i++)
            {
                candleFiresInfo.putTool[i].gameObject.AddComponent<CandleFiresTaskDrag>();
            }
        }


        /// <summary>
        /// The appended tool node is ticked before the check, so the success flag its OnEnd sets
        /// can be seen on the same or next tick.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            toolBarNode.Update();
            // m_IsOver is written by the tool nodes' OnEnd. isPutOk on the info object can end the
            // step as well.
            if (m_IsOver || candleFiresInfo.isPutOk)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }

    /// <summary>
    /// 处理蜡烛-粉色水桶
    /// </summary>
    class T_Bucket : ActionNode
    {
        CandleFiresTaskInfo candleFiresInfo;
        bool isExit;
        /// <summary>
        /// True while the bucket still follows the pointer. Cleared once it reaches the drop
        /// target, so the pour runs only once.
        /// </summary>
        bool goOn = true;

        public T_Bucket(MyBehaviorTree behaviorTree, CandleFiresTaskInfo info)
            : base(behaviorTree)
        {
            this.candleFiresInfo = info;
        }

        protected override void OnStart()
        {
            // The bucket and two levels of its children go to layer 11. The drop target goes to
            // the same layer for the duration of the step.
            candleFiresInfo._ShuiTong.gameObject.layer = 11;
            for (int i = 0; i < candleFiresInfo._ShuiTong.childCount; i++)
            {
                candleFiresInfo._ShuiTong.GetChild(i).gameObject.layer = 11;
                for (int j = 0; j < candleFiresInfo._ShuiTong.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._ShuiTong.GetChild(i).GetChild(j).gameObject.layer = 11;
                }
            }
            // The drop target must be on this layer for pointerEnter to report it while dragging.
            candleFiresInfo._toolStayLayer.layer = 11;
            SetDrawObject(_OnBegin, _OnDraw, _OnEnd);
        }

        /// <summary>
        /// Restores layer 0 on the bucket, its children and the drop target, removes the drag
        /// handlers, and raises the shared done flag that SelectionTool checks.
        /// </summary>
        protected override void OnEnd()
        {
            candleFiresInfo._ShuiTong.gameObject.layer = 0;
            for (int i = 0; i < candleFiresInfo._ShuiTong.childCount; i++)
            {
                candleFiresInfo._ShuiTong.GetChild(i).gameObject.layer = 0;
                for (int j = 0; j < candleFiresInfo._ShuiTong.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._ShuiTong.GetChild(i).GetChild(j).gameObject.layer = 0;
                }
            }
            candleFiresInfo._toolStayLayer.layer = 0;
            SetDrawObject(null, null, null);
            // This is the only way this node's result reaches SelectionTool.
            CandleFiresTask.m_IsOver = true;
        }

        protected override BTreeState OnUpdate()
        {
           if (isExit)
           {
               return BTreeState.Success;
               
           }
           return BTreeState.Running;
        }

        void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
        {
            var obj = candleFiresInfo._ShuiTong.GetComponent<EventInterface>();
            obj.SetDragHandler(begin, draw, end);
        }

        /// <summary>
        /// Nothing is needed on drag start. Movement and the drop test are handled while dragging.
        /// </summary>
        void _OnBegin(GameObject gameObj, PointerEventData data, GameObject obj)
        {
        }

        /// <summary>
        /// Follows the pointer at the bucket's own screen depth until the pour begins.
        /// </summary>
        void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        { 
        if (goOn)
        {
            Vector3 fromPos = Camera.main.WorldToScreenPoint(candleFiresInfo._ShuiTong.transform.position);
            Vector3 toPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, fromPos.z);

            //坐标转换
            Vector3 newpos = Camera.main.ScreenToWorldPoint(toPos);

            //位置重置
            candleFiresInfo._ShuiTong.transform.position = newpos;
            
        }
             // Nothing under the pointer means no drop test this frame.
             if (data.pointerEnter == null)
             {
                 return;
             }
        // Pour timeline once the bucket is over the drop target. It moves to tool_STPos in 0.5
        // seconds while tilting to -35.7 degrees on X. Water starts at 0.5 seconds, and at 2.5
        // seconds the fire is out and the bucket returns.
        if (data.pointerEnter != null && data.pointerEnter.name == candleFiresInfo._toolStayLayer.name && goOn)
        {
            goOn = false;

            // The move and tilt run together. The water effect waits for the 0.5-second move.
            LeanTween.move(candleFiresInfo._ShuiTong.gameObject, candleFiresInfo.tool_STPos, .5f);
            LeanTween.rotateX(candleFiresInfo._ShuiTong.gameObject, -35.7f, 0.4f);
            LeanTween.delayedCall(0.5f, () =>
            {
                candleFiresInfo.shuitong_Eff.SetActive(true);
                Z_PlayAudioClip(SoundName.shuiTongDaoShui);
                // When this 2-second call fires, the fire effects and the first AudioSource on the
                // info object are stopped, and isExit is set so the node succeeds.
                LeanTween.delayedCall(2f, () =>
                {
                    candleFiresInfo._chuangBian_Eff.SetActive(false);
                    candleFiresInfo._changEff.SetActive(false);
                    // Stops whichever AudioSource GetComponent returns on the info object, the
                    // looping fire sound added during ignition.
                    candleFiresInfo.GetComponent<AudioSource>().Stop();
                    LeanTween.rotateX(candleFiresInfo._ShuiTong.gameObject, 0f, .3f);
                    LeanTween.move(candleFiresInfo._ShuiTong.gameObject, candleFiresInfo.shuitong_fixedPoint, 1f);
                    candleFiresInfo.shuitong_Eff.SetActive(false);
                    candleFiresInfo._shui.SetActive(false);
                    isExit = true;
                });
            });
        }
    }

        /// <summary>
        /// Release handling. If the pointer is over nothing while the bucket still follows it, the
        /// first test decides and the bucket returns. If it is over another object, it returns. If
        /// it is over nothing after the drop, the second test reads a null pointerEnter. The
        /// exception is caught and logged, and nothing moves.
        /// </summary>
        void _OnEnd(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            try
            {
                // && binds tighter than ||, so this reads (pointerEnter null and goOn) or (name
                // differs from the drop target).
                if (data.pointerEnter == null && goOn || data.pointerEnter.name != candleFiresInfo._toolStayLayer.name)
                {
                    LeanTween.move(candleFiresInfo._ShuiTong.gameObject, candleFiresInfo.shuitong_fixedPoint, .5f);
                }
            }
            catch (Exception)
            {
                Debug.LogWarning("水桶弹出一个警告");
            }

        }    
    }

    /// <summary>
    /// 灭火器
    /// </summary>
    class T_Extinguisher : ActionNode
    {
        CandleFiresTaskInfo candleFiresInfo;
        bool isExit;
        bool goOn = true;

        public T_Extinguisher(MyBehaviorTree behaviorTree, CandleFiresTaskInfo info)
            : base(behaviorTree)
        {
            this.candleFiresInfo = info;
        }

        /// <summary>
        /// Same layer setup as the bucket, using the extinguisher's hierarchy and the shared drop
        /// target.
        /// </summary>
        protected override void OnStart()
        {
            candleFiresInfo._MieHuoQi.gameObject.layer = 11;
            for (int i = 0; i < candleFiresInfo._MieHuoQi.childCount; i++)
            {
                candleFiresInfo._MieHuoQi.GetChild(i).gameObject.layer = 11;
                for (int j = 0; j < candleFiresInfo._MieHuoQi.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._MieHuoQi.GetChild(i).GetChild(j).gameObject.layer = 11;
                }
            }
            candleFiresInfo._toolStayLayer.layer = 11;
            SetDrawObject(_OnBegin, _OnDraw, _OnEnd);
        }

        protected override void OnEnd()
        {
            candleFiresInfo._MieHuoQi.gameObject.layer = 0;
            for (int i = 0; i < candleFiresInfo._MieHuoQi.childCount; i++)
            {
                candleFiresInfo._MieHuoQi.GetChild(i).gameObject.layer = 0;
                for (int j = 0; j < candleFiresInfo._MieHuoQi.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._MieHuoQi.GetChild(i).GetChild(j).gameObject.layer = 0;
                }
            }
            candleFiresInfo._toolStayLayer.layer = 0;
            SetDrawObject(null, null, null);
            // Sets the same shared flag as the bucket, so SelectionTool succeeds whichever tool
            // was used.
            CandleFiresTask.m_IsOver = true;
        }

        protected override BTreeState OnUpdate()
        {
            if (isExit)
            {
                return BTreeState.Success;

            }
            return BTreeState.Running;
        }

        void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
        {
            var obj = candleFiresInfo._MieHuoQi.GetComponent<EventInterface>();
            obj.SetDragHandler(begin, draw, end);
        }

        void _OnBegin(GameObject gameObj, PointerEventData data, GameObject obj)
        {
        }

        /// <summary>
        /// Same drag and drop pattern as the bucket, with a different pose and timing.
        /// </summary>
        void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            if (goOn)
        {
            Vector3 fromPos = Camera.main.WorldToScreenPoint(candleFiresInfo._MieHuoQi.transform.position);
            Vector3 toPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, fromPos.z);

            //坐标转换
            Vector3 newpos = Camera.main.ScreenToWorldPoint(toPos);

            //位置重置
            candleFiresInfo._MieHuoQi.transform.position = newpos;
        }
        if (data.pointerEnter == null)
        {
            return;
        }
        if (data.pointerEnter != null && data.pointerEnter.name == candleFiresInfo._toolStayLayer.name && goOn)
        {
            goOn = false;

            // Moves to tool_MSQPos in 0.5 seconds and tilts to -19.6 degrees on Z in 0.4 seconds.
            LeanTween.move(candleFiresInfo._MieHuoQi.gameObject, candleFiresInfo.tool_MSQPos, .5f);
            LeanTween.rotateZ(candleFiresInfo._MieHuoQi.gameObject, -19.6f, 0.4f);

            // Spray starts at 0.4 seconds. At 3.9 seconds the fire effects and the fire sound
            // stop, the extinguisher returns, and isExit is set.
            LeanTween.delayedCall(0.4f, () =>
            {
                candleFiresInfo.miehuoqi_Eff.SetActive(true);
                Z_PlayAudioClip(SoundName.mieHuoQi);
                LeanTween.delayedCall(3.5f, () =>
                {
                    candleFiresInfo._chuangBian_Eff.SetActive(false);
                    candleFiresInfo._changEff.SetActive(false);
                    candleFiresInfo.GetComponent<AudioSource>().Stop();
                    LeanTween.rotateZ(candleFiresInfo._MieHuoQi.gameObject, 0f, .3f);
                    LeanTween.move(candleFiresInfo._MieHuoQi.gameObject, candleFiresInfo.miehuoqi_fixedPoint, 1f);
                    candleFiresInfo.miehuoqi_Eff.SetActive(false);
                    isExit = true;
                });
            });
        }
        }

        /// <summary>
        /// Same release logic as the bucket. A null pointerEnter after the drop throws inside the
        /// condition, and the catch logs a warning.
        /// </summary>
        void _OnEnd(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            try
            {
                // Evaluated as (pointerEnter null and goOn) or (name differs from the drop
                // target).
                if (data.pointerEnter == null && goOn || data.pointerEnter.name != candleFiresInfo._toolStayLayer.name)
                {
                    LeanTween.move(candleFiresInfo._MieHuoQi.gameObject, candleFiresInfo.miehuoqi_fixedPoint, .5f);
                }
            }
            catch (Exception)
            {
                Debug.LogWarning("灭火器弹出一个警告");
            }

        }
    }

    /// <summary>
    /// 防烟面具
    /// </summary>
    class T_SmokeMask : ActionNode
    {
        CandleFiresTaskInfo candleFiresInfo;
        bool isExit;
        /// <summary>
        /// Holds the walk and turn queued in OnStart, and the escape run appended by _OnDraw.
        /// OnUpdate ticks it.
        /// </summary>
        SequenceNode seqNode;

         /// <summary>
         /// Both animators are fetched when the node is built at click time, so DATOU_HUO and
         /// DATOU_HUO_RUN must carry an Animator then.
         /// </summary>
         Animator playerAni_HuoBian;
        Animator playerAni_Run;

        public T_SmokeMask(MyBehaviorTree behaviorTree, CandleFiresTaskInfo info)
            : base(behaviorTree)
        {
            this.candleFiresInfo = info;
            seqNode = new SequenceNode(bTree);
            playerAni_HuoBian = candleFiresInfo.DATOU_HUO.GetComponent<Animator>();
            playerAni_Run = candleFiresInfo.DATOU_HUO_RUN.GetComponent<Animator>();
        }

        /// <summary>
        /// Starts the character walking along spline_Path1 into the smoke, then turns them to face
        /// camera_C. The mask becomes usable only after that.
        /// </summary>
        protected override void OnStart()
        {
            candleFiresInfo.DATOU_HUO.SetActive(true);
            candleFiresInfo._fangDingNongYan_Eff.SetActive(true);
           
            // 0.5 is passed unchanged to MoveForwardAction, as with the escape path later.
            var moveNode = new MoveForwardAction(bTree, candleFiresInfo.DATOU_HUO.transform, candleFiresInfo.spline_Path1.GetPathArr(), 0.5f);
            moveNode.SetStartHandler(delegate
            {
                playerAni_HuoBian.Play(DaTouErZiAnim.Run); //播放笨笨跑步动画
            });
            seqNode.AddNode(moveNode);

            // The target direction is filled in by the start handler, not here, because the
            // character has moved along the path by the time the turn begins.
            var playerRotateNode = new ForwardAction(bTree, candleFiresInfo.DATOU_HUO.transform, Vector3.zero, 0.5f);
            playerRotateNode.SetStartHandler(delegate
            {
                // Y is zeroed so the turn stays horizontal. Example: camera at (2, 1.5, 0) and
                // character at (0, 0, 0) give the direction (2, 0, 0).
                var dir = candleFiresInfo.camera_C.transform.position - candleFiresInfo.DATOU_HUO.transform.position;
                dir.y = 0;
                playerRotateNode.forward = dir;
            });

            // The drop zone on the character joins layer 11 only after the turn ends. Dropping the
            // mask earlier does not count.
            playerRotateNode.SetEndHandler(delegate
            {
                candleFiresInfo._fangyanLayer.layer = 11;
                playerAni_HuoBian.Play(DaTouErZiAnim.DaiJiZhaYan);
            });
            seqNode.AddNode(playerRotateNode);


            // Mask layering mirrors the other tools. OnEnd restores layer 0 on the same levels.
            candleFiresInfo._FangYanMianJu.gameObject.layer = 11;
            for (int i = 0; i < candleFiresInfo._FangYanMianJu.childCount; i++)
            {
                candleFiresInfo._FangYanMianJu.GetChild(i).gameObject.layer = 11;
                for (int j = 0; j < candleFiresInfo._FangYanMianJu.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._FangYanMianJu.GetChild(i).GetChild(j).gameObject.layer = 11;
                }
            }
            SetDrawObject(_OnBegin, _OnDraw, _OnEnd);
        }

        /// <summary>
        /// Besides restoring layers and removing handlers, this raises both shared flags.
        /// m_IsCloseEff makes the CameraD cut switch the fire off, since this tool never does.
        /// </summary>
        protected override void OnEnd()
        {

            candleFiresInfo._FangYanMianJu.gameObject.layer = 0;
            for (int i = 0; i < candleFiresInfo._FangYanMianJu.childCount; i++)
            {
                candleFiresInfo._FangYanMianJu.GetChild(i).gameObject.layer = 0;
                for (int j = 0; j < candleFiresInfo._FangYanMianJu.GetChild(i).childCount; j++)
                {
                    candleFiresInfo._FangYanMianJu.GetChild(i).GetChild(j).gameObject.layer = 0;
                }
            }

            candleFiresInfo._fangyanLayer.layer = 0;
            CandleFiresTask.m_IsOver = true;
            // Read and cleared by the CameraD cut in the inner sequence.
            m_IsCloseEff = true;
            SetDrawObject(null, null, null);
        }

        protected override BTreeState OnUpdate()
        {
            // The sequence is ticked before isExit is checked. The escape run's end handler sets
            // isExit during this call, so the node can succeed on the same tick.
            seqNode.Update();
            if (isExit)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
        {
            var obj = candleFiresInfo._FangYanMianJu.GetComponent<EventInterface>();
            obj.SetDragHandler(begin, draw, end);
        }

        void _OnBegin(GameObject gameObj, PointerEventData data, GameObject obj)
        { 
        }

        /// <summary>
        /// Unlike the bucket and extinguisher, there is no goOn gate. The mask follows the pointer
        /// on every drag event.
        /// </summary>
        void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
                        
            //获取unity的3D空间里面物体的坐标 
            Vector3 fromPos = Camera.main.WorldToScreenPoint(candleFiresInfo._FangYanMianJu.transform.position);
            //拿到物体在2D屏幕上的坐标，用鼠标所在点的坐标替换，z轴使用拖拽物体自身的z值
            Vector3 toPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, fromPos.z);

            //坐标转换
            Vector3 newpos = Camera.main.ScreenToWorldPoint(toPos);

            //位置重置
            candleFiresInfo._FangYanMianJu.transform.position = newpos;

            // Swaps to the running model, hides the mask and queues the escape run. isExit is
            // set when the run ends, so the run is ticked here to its end.
            if (data.pointerEnter != null && data.pointerEnter.name == candleFiresInfo._fangyanLayer.name)
            {
                candleFiresInfo.DATOU_HUO.SetActive(false);
                candleFiresInfo.DATOU_HUO_RUN.SetActive(true);

                candleFiresInfo._FangYanMianJu.gameObject.SetActive(false);

                // The escape run on spline_Path2 is appended to the same sequence, so it starts
                // after the walk and turn queued in OnStart have finished.
                var moveNode = new MoveForwardAction(bTree, candleFiresInfo.DATOU_HUO_RUN.transform, candleFiresInfo.spline_Path2.GetPathArr(), 0.5f);
                moveNode.SetStartHandler(delegate
                {
                    playerAni_Run.Play("Run"); //播放笨笨跑步动画
                });
                moveNode.SetEndHandler(delegate
                {
                    isExit = true;
                });
                seqNode.AddNode(moveNode);
            }
        }

        /// <summary>
        /// Every release tweens the mask back to its fixed point in 0.5 seconds, whether or not it
        /// was dropped on the character.
        /// </summary>
        void _OnEnd(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            LeanTween.move(candleFiresInfo._FangYanMianJu.gameObject, candleFiresInfo.fangyanmianju_fixedPoint, .5f);
        }
    }
    #endregion
}
