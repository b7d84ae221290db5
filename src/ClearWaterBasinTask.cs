/*
 * Builds the behaviour tree for the basin task: a root sequence first instantiates the task
 * prefab, then builds and ticks one inner sequence, either the full one or the one for story 2623.
 * Both inner sequences drive the scene through ClearWaterBasinTaskInfo.instance and pass control
 * back and forth with ClearWaterBasinTaskDraw through its static isBlow and isBrush flags. A
 * polling node waits for the drag code to clear a flag, and its end handler sets the flag the next
 * step waits on. Because the flags are static they outlive a run, so each sequence sets isBlow
 * back to true before it ends.
 */
using System;
using UnityEngine;

public class ClearWaterBasinTask : MonoBehaviour
{
    /// <summary>
    /// Full sequence: the character walks Path[0] and turns, the camera goes A to B to C, the
    /// player drags Goods[0] onto GoodsTrigger[0] and then drags Goods[1] over GoodsTrigger[1],
    /// Goods[3], Goods[4] and Particle[0] show for five seconds, the camera returns to A, and the
    /// character turns to ReferencePoint[6] before Y_EncourageAndStar runs.
    /// </summary>
    public static ParentNode ClearWaterBasinFanlnternalTask(MyBehaviorTree bTree, ClearWaterBasinTaskInfo clearwaterbasintaskinfo)
    {
        SequenceNode parentNode = new SequenceNode(bTree);

        // Character[0] must carry an Animator, since every walk and idle clip below goes through
        // datouAni.
        Transform character1 = clearwaterbasintaskinfo.Character[0];


        Animator datouAni = character1.GetComponent<Animator>();


        // The three camera anchors are looked up by path, so each must exist under an active root
        // named Camera, or Find returns null and the transform access throws.
        Transform cameraAPt = GameObject.Find("Camera/CameraA").transform;
        Transform cameraBPt = GameObject.Find("Camera/CameraB").transform;
        Transform cameraCPt = GameObject.Find("Camera/CameraC").transform;

        //人物移动
        MoveForwardAction mfprob1 = new MoveForwardAction(bTree, character1, clearwaterbasintaskinfo.Path[0].GetPathArr(), clearwaterbasintaskinfo.MoveSpeed);//移动
        mfprob1.SetStartHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        parentNode.AddNode(mfprob1);
        //人物转向
        RotateAction roractionC = new RotateAction(bTree, character1, character1.eulerAngles, clearwaterbasintaskinfo.ReferencePoint[0].eulerAngles, clearwaterbasintaskinfo.MoveSpeed);//转向
        roractionC.SetEndHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        parentNode.AddNode(roractionC);

        //相机a转b
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 1.0f);
        TaskMethod.GetInstance().Z_ObjMoveAndRotate(bTree, parentNode, Camera.main.transform, Camera.main.transform, cameraBPt, 0f, 1.5f, 1.5f);
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 1.0f, (action, args) =>
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxishouchi_juqing01);

        });
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 4.5f);



        //相机B转C
        TaskMethod.GetInstance().Z_ObjMoveAndRotate(bTree, parentNode, Camera.main.transform, cameraBPt, cameraCPt, 0f, 2f, 2f);
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 0.5f, (action, args) =>
        {

            clearwaterbasintaskinfo.Goods[0].gameObject.SetActive(true);
            // LeanTween.moveX takes a duration, so MoveSpeed here is a time in seconds: with the
            // default 0.6 the item slides to ReferencePoint[1]'s x in 0.6 s.
            LeanTween.moveX(clearwaterbasintaskinfo.Goods[0].gameObject, clearwaterbasintaskinfo.ReferencePoint[1].transform.position.x, clearwaterbasintaskinfo.MoveSpeed);


        });


        // Polls the static isBlow each tick: Running while it is true, Success once
        // ClearWaterBasinTaskDraw sets it false at the end of its timed chain on GoodsTrigger[0].
        // Because isBlow starts true, this waits for the player.
        ActionNode brushDishrag = new ActionNode(bTree, (action, args) =>
        {
            if (!ClearWaterBasinTaskDraw.isBlow)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        // Puts the whole Goods[0] hierarchy (GetComponentsInChildren includes the root itself) and
        // GoodsTrigger[0] on TaskModelLayer only for the length of this step; the end handler
        // returns them to layer 0.
        brushDishrag.SetStartHandler((action, args) =>
        {
            Transform[] childs1 = clearwaterbasintaskinfo.Goods[0].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = (int)(LayerInfo.TaskModelLayer);
            }

            clearwaterbasintaskinfo.GoodsTrigger[0].gameObject.layer = (int)(LayerInfo.TaskModelLayer);
        });

        brushDishrag.SetEndHandler((action, args) =>
        {
            clearwaterbasintaskinfo.GoodsTrigger[0].gameObject.layer = 0;

            Transform[] childs1 = clearwaterbasintaskinfo.Goods[0].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = 0;
            }

            LeanTween.rotate(clearwaterbasintaskinfo.Goods[0].gameObject, clearwaterbasintaskinfo.ReferencePoint[3].eulerAngles, 0.5f);
            // Setting isBrush here, before scrubWindow starts, keeps scrubWindow from succeeding
            // at once, since it only waits while isBrush is true.
            ClearWaterBasinTaskDraw.isBrush = true;
        });

        parentNode.AddNode(brushDishrag);


        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 0.5f, (action, args) =>
         {

             clearwaterbasintaskinfo.Goods[1].gameObject.SetActive(true);
             LeanTween.moveX(clearwaterbasintaskinfo.Goods[1].gameObject, clearwaterbasintaskinfo.ReferencePoint[2].transform.position.x, clearwaterbasintaskinfo.MoveSpeed);


         });


        // Mirrors brushDishrag for the second item: Running while isBrush is true, Success once
        // the Draw component clears it after SwipeStain reports handleSuccess.
        ActionNode scrubWindow = new ActionNode(bTree, (action, args) =>
        {
            if (!ClearWaterBasinTaskDraw.isBrush)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        scrubWindow.SetStartHandler((action, args) =>
         {

             Transform[] childs1 = clearwaterbasintaskinfo.Goods[1].GetComponentsInChildren<Transform>();
             foreach (var item in childs1)
             {
                 item.gameObject.layer = (int)(LayerInfo.TaskModelLayer);
             }
         });



        scrubWindow.SetEndHandler((action, args) =>
        {
            Transform[] childs1 = clearwaterbasintaskinfo.Goods[1].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = 0;
            }
            // A disabled MonoBehaviour gets no Update or event-system drag calls, so Goods[1]
            // stops responding; it then tweens to ReferencePoint[5] in 0.5 s and a 0.5 s delayed
            // call hides it as the tween ends.
            clearwaterbasintaskinfo.Goods[1].GetComponent<ClearWaterBasinTaskDraw>().enabled = false;
            LeanTween.move(clearwaterbasintaskinfo.Goods[1].gameObject, clearwaterbasintaskinfo.ReferencePoint[5], 0.5f);
            LeanTween.delayedCall(0.5f, () =>
              {
                  clearwaterbasintaskinfo.Goods[1].gameObject.SetActive(false);
              });
            // isBrush is already false when this runs, since that is what ended the node; clearing
            // it again keeps it false for the next run.
            ClearWaterBasinTaskDraw.isBrush = false;
        });
        parentNode.AddNode(scrubWindow);


        // Goods[4] plays its "kai" clip alongside Particle[0]; the following five-second wait
        // switches Goods[4] and the particle off again but leaves Goods[3] shown.
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 1.5f, (action, args) =>
        {
            clearwaterbasintaskinfo.Goods[3].gameObject.SetActive(true);
            clearwaterbasintaskinfo.Goods[4].gameObject.SetActive(true);
            clearwaterbasintaskinfo.Goods[4].GetComponent<Animator>().Play("kai");
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxishouchi_shuilongtou);
            clearwaterbasintaskinfo.Particle[0].gameObject.SetActive(true);
        });

        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 5f, (action, args) =>
        {
            clearwaterbasintaskinfo.Goods[3].gameObject.SetActive(true);
            clearwaterbasintaskinfo.Goods[4].gameObject.SetActive(false);
            clearwaterbasintaskinfo.Particle[0].gameObject.SetActive(false);
        });

        TaskMethod.GetInstance().Z_ObjMoveAndRotate(bTree, parentNode, Camera.main.transform, cameraCPt, cameraAPt, 0f, 2f, 2f);


        // This turn starts from ReferencePoint[0]'s angles, the pose the first turn ended on,
        // rather than from the character's current rotation.
        RotateAction roractionE = new RotateAction(bTree, character1, clearwaterbasintaskinfo.ReferencePoint[0].eulerAngles, clearwaterbasintaskinfo.ReferencePoint[6].eulerAngles, clearwaterbasintaskinfo.MoveSpeed);//转向
        roractionE.SetStartHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        roractionE.SetEndHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
            // Re-arms brushDishrag for the next run of either sequence; the static initializer in
            // ClearWaterBasinTaskDraw sets isBlow only once per domain load.
            ClearWaterBasinTaskDraw.isBlow = true;
        });
        parentNode.AddNode(roractionE);
        TaskMethod.GetInstance().Y_EncourageAndStar(bTree, parentNode, clearwaterbasintaskinfo.Particle[1], 5, datouAni, DaTouErZiAnim.Guzhang);
        return parentNode;
    }


    //创建任务
    public static MyBehaviorTree CreatClearWaterBasinTask(string storyID = null)
    {


        // CameraA must carry a CameraViewInfo; the scene view is switched to it before the tree is
        // even created.
        CameraViewInfo cameraViewInfo = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewInfo);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode rootNode = new SequenceNode(bTree);



        ActionNode createEnv = new ActionNode(bTree);
        // Loads and instantiates the task prefab when the tree first starts, before st1 builds the
        // inner sequence that needs it.
        createEnv.SetStartHandler((Node, args) =>
        {
            string customNAme1 = "ClearWaterBasinTaskInfo";
            string name1 = "Task/ClearWaterBasin/" + customNAme1;//预制体资源名字必须是这个
            GameObject env = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { name1 }, new Type[1], (resObjArr) =>
            {
                GameObject prefab1 = resObjArr[0] as GameObject;
                env = GameObject.Instantiate(prefab1);
            });
            // Unity names an instantiated copy with a (Clone) suffix, hence the rename. env is
            // read right after LoadAssetSync, so this relies on the callback having run before
            // that call returns; otherwise env is still null here.
            env.name = customNAme1;//必须改名为动态加载时的名字

        });
        rootNode.AddNode(createEnv);

        // Ticks the inner sequence stored in actionArgs and returns its state, so the root
        // sequence finishes only when the inner one does.
        ActionNode st1 = new ActionNode(bTree, (node, args) =>
        {
            ParentNode task = (ParentNode)args;
            return task.Update();
        });
        // The inner sequence is built here rather than when the tree is created because it reads
        // ClearWaterBasinTaskInfo.instance, which is assigned in Awake; building after createEnv
        // lets the instantiated prefab set it first.
        st1.SetStartHandler((node, args) =>
        {

            // Only the exact story ID 2623 selects the shorter sequence; null or any other ID
            // builds the full one.
            if (storyID == "2623")
            {
                ParentNode internalSPtask = ClearWaterBasinFanStroy01lnternalTask(bTree, ClearWaterBasinTaskInfo.instance);
                node.actionArgs = internalSPtask;
                return;
            }
            ParentNode internalTask = ClearWaterBasinFanlnternalTask(bTree, ClearWaterBasinTaskInfo.instance);
            node.actionArgs = internalTask;
        });
        rootNode.AddNode(st1);

        bTree.SetRootNode(rootNode);


        // The looping track starts with the tree and is stopped by the complete handler, which
        // ignores the end state, so it stops on any outcome.
        bTree.AddStartHandler(tree =>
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
    /// Story sequence: it starts with the camera move from B to C and ends after the tap, skipping
    /// the intro, the turn away and the stars. It resets isBlow at the end.
    /// </summary>
    public static ParentNode ClearWaterBasinFanStroy01lnternalTask(MyBehaviorTree bTree, ClearWaterBasinTaskInfo clearwaterbasintaskinfo)
    {
        SequenceNode parentNode = new SequenceNode(bTree);

        Transform character1 = clearwaterbasintaskinfo.Character[0];
        Animator datouAni = character1.GetComponent<Animator>();

        Transform cameraAPt = GameObject.Find("Camera/CameraA").transform;
        Transform cameraBPt = GameObject.Find("Camera/CameraB").transform;
        Transform cameraCPt = GameObject.Find("Camera/CameraC").transform;


        //相机B转C
        TaskMethod.GetInstance().Z_ObjMoveAndRotate(bTree, parentNode, Camera.main.transform, cameraBPt, cameraCPt, 0f, 2f, 2f);
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 0.5f, (action, args) =>
        {
            clearwaterbasintaskinfo.Goods[0].gameObject.SetActive(true);
            LeanTween.moveX(clearwaterbasintaskinfo.Goods[0].gameObject, clearwaterbasintaskinfo.ReferencePoint[1].transform.position.x, clearwaterbasintaskinfo.MoveSpeed);
        });


        // Same flag handshake as the full sequence: waits for ClearWaterBasinTaskDraw to clear
        // isBlow, then its end handler sets isBrush to arm the next step.
        ActionNode brushDishrag = new ActionNode(bTree, (action, args) =>
        {
            if (!ClearWaterBasinTaskDraw.isBlow)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        brushDishrag.SetStartHandler((action, args) =>
        {
            Transform[] childs1 = clearwaterbasintaskinfo.Goods[0].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = (int)(LayerInfo.TaskModelLayer);
            }

            clearwaterbasintaskinfo.GoodsTrigger[0].gameObject.layer = (int)(LayerInfo.TaskModelLayer);
        });

        brushDishrag.SetEndHandler((action, args) =>
        {
            clearwaterbasintaskinfo.GoodsTrigger[0].gameObject.layer = 0;

            Transform[] childs1 = clearwaterbasintaskinfo.Goods[0].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = 0;
            }
            LeanTween.rotate(clearwaterbasintaskinfo.Goods[0].gameObject, clearwaterbasintaskinfo.ReferencePoint[3].eulerAngles, 0.5f);
            ClearWaterBasinTaskDraw.isBrush = true;
        });
        parentNode.AddNode(brushDishrag);


        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 0.5f, (action, args) =>
        {
            clearwaterbasintaskinfo.Goods[1].gameObject.SetActive(true);
            LeanTween.moveX(clearwaterbasintaskinfo.Goods[1].gameObject, clearwaterbasintaskinfo.ReferencePoint[2].transform.position.x, clearwaterbasintaskinfo.MoveSpeed);
        });


        // Succeeds once the Draw component clears isBrush after the stain reports handleSuccess.
        ActionNode scrubWindow = new ActionNode(bTree, (action, args) =>
        {
            if (!ClearWaterBasinTaskDraw.isBrush)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        scrubWindow.SetStartHandler((action, args) =>
        {
            Transform[] childs1 = clearwaterbasintaskinfo.Goods[1].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = (int)(LayerInfo.TaskModelLayer);
            }
        });
        scrubWindow.SetEndHandler((action, args) =>
        {
            Transform[] childs1 = clearwaterbasintaskinfo.Goods[1].GetComponentsInChildren<Transform>();
            foreach (var item in childs1)
            {
                item.gameObject.layer = 0;
            }
            clearwaterbasintaskinfo.Goods[1].GetComponent<ClearWaterBasinTaskDraw>().enabled = false;
            LeanTween.move(clearwaterbasintaskinfo.Goods[1].gameObject, clearwaterbasintaskinfo.ReferencePoint[5], 0.5f);
            LeanTween.delayedCall(0.5f, () =>
            {
                clearwaterbasintaskinfo.Goods[1].gameObject.SetActive(false);
            });
            ClearWaterBasinTaskDraw.isBrush = false;
        });
        parentNode.AddNode(scrubWindow);
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 1.5f, (action, args) =>
        {
            clearwaterbasintaskinfo.Goods[3].gameObject.SetActive(true);
            clearwaterbasintaskinfo.Goods[4].gameObject.SetActive(true);
            clearwaterbasintaskinfo.Goods[4].GetComponent<Animator>().Play("kai");
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxishouchi_shuilongtou);
            clearwaterbasintaskinfo.Particle[0].gameObject.SetActive(true);
        });

        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 5f, (action, args) =>
        {
            clearwaterbasintaskinfo.Goods[3].gameObject.SetActive(true);
            clearwaterbasintaskinfo.Goods[4].gameObject.SetActive(false);
            clearwaterbasintaskinfo.Particle[0].gameObject.SetActive(false);
        });

        // Without this reset, the next run's brushDishrag would find isBlow already false and
        // succeed at once, skipping the first drag step.
        TaskMethod.GetInstance().Z_WaitTime(bTree, parentNode, 1f, (action, args) =>
        {
            ClearWaterBasinTaskDraw.isBlow = true;
        });

        return parentNode;
    }
}
