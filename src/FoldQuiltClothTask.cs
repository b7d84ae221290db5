/*
 * Scripts a bedtime and quilt-folding scene as behavior trees: a sleeping figure, an alarm tapped
 * off, a view switch, three tap gestures, three quilt folds, a spin, a pillow drag and a star
 * ending with audio. Each public Create...Task method sets the camera and touch mask, then returns
 * a MyBehaviorTree whose root sequence instantiates the FoldQuiltClothTaskInfo prefab and then
 * builds and updates one of three inner sequences. The nested ActionNode subclasses hook pointer
 * handlers in OnStart, set a flag from them, return Success from OnUpdate once it is set, and
 * clear the handlers in OnEnd. Later steps re-show objects that earlier steps hide.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FoldQuiltClothTask
{
    #region 对外开放方法
    /// <summary>
    /// Builds the full sequence used by CreateClothFoldQuiltTask, from sleep to the closing stars,
    /// and returns its root for the caller to update each tick. Every scene object comes from
    /// clothTaskInfo. Positions and Euler angles handed to MoveAction and RotateAction are read
    /// here, when the tree is built, not when those nodes start. So this method must run only once
    /// the prefab instance is in the scene, which the outer tree ensures by calling it from
    /// pathAction's start handler.
    /// </summary>
    public static ParentNode CreateClothFoldQuiltInternalTask(MyBehaviorTree bTree, FoldQuiltClothTaskInfo clothTaskInfo)
    {
        // The object is found by name. The outer tree's start action renames the instantiated
        // prefab to exactly this name, so this lookup depends on that rename having run first.
        GameObject targetObj = GameObject.Find("FoldQuiltClothTaskInfo");
        BackSound backSound = new BackSound(targetObj);
        GameObject wakePrefab = clothTaskInfo.DTEZ_Wake.gameObject;
        GameObject SleepPrefab = clothTaskInfo.DTEZ_Sleep.gameObject;
        GameObject paveflatPrefab = clothTaskInfo.DTEZ_PaveflatBZ.gameObject;
        GameObject tidyPrefab = clothTaskInfo.DTEZ_Tidy.gameObject;
        GameObject bigHeadSonPrefab = clothTaskInfo.bigHeadSon;
        // sleepAudioSource is built on the sleep object, so the shuiJiao clip started by allTime
        // goes through it rather than being played at the camera like the PlayClipAtPoint calls
        // further down.
        BackSound sleepAudioSource = new BackSound(SleepPrefab);
        // startNode is the root that is returned; each stage is appended to it in source order, so
        // moving an AddNode call moves that stage within the scene.
        SequenceNode startNode = new SequenceNode(bTree, string.Empty);

        /*小熊睡觉*/
        WaitTimeAction allTime = new WaitTimeAction(bTree, 0.3f);
        // The start handler fires as the 0.3 s wait begins, so the sleep sound starts at once and
        // the wait only spaces it from the alarm stage.
        allTime.SetStartHandler((node, args) =>
        {
            sleepAudioSource.Play(SoundName.shuiJiao);
        });
        startNode.AddNode(allTime);

        /*打响铃*/
        WaitTimeAction calltime = new WaitTimeAction(bTree, 3);
        // CloseAlamr holds the sequence until the clock is tapped; the 3 s wait added before it
        // gives the sleep stage time to play first.
        CloseAlamr closeAlarm = new CloseAlamr(bTree, clothTaskInfo);
        startNode.AddNode(calltime);
        startNode.AddNode(closeAlarm);

        /*打哈切*/
        ParallelAndNode parallel = new ParallelAndNode(bTree, string.Empty);
        // _waitTime and sequence2 are both children of parallel. After 2 s _waitTime's end handler
        // swaps the sleep object for the wake objects, while sequence2 runs a Z_WaitTime call of 4
        // and then slySource.
        WaitTimeAction _waitTime = new WaitTimeAction(bTree, 2);
        // All three wake objects are shown and the sleep object hidden in one step. Wake is hidden
        // again 0.5 s after slySource starts, Wake_2 when slySource ends, and Wake_3 stays until
        // the view-switch callback hides it.
        _waitTime.SetEndHandler((node, args) => {
            wakePrefab.SetActive(true);
            clothTaskInfo.DTEZ_Wake_2.SetActive(true);
            clothTaskInfo.DTEZ_Wake_3.SetActive(true);
            SleepPrefab.SetActive(false);
        });
        parallel.AddNode(_waitTime);
        {
            SequenceNode sequence2 = new SequenceNode(bTree, string.Empty);
            // Z_WaitTime is called on sequence2 before slySource is added, so anything it places
            // in sequence2 comes ahead of slySource.
            TaskMethod.GetInstance().Z_WaitTime(bTree, sequence2, 4, null);
            WaitTimeAction slySource = new WaitTimeAction(bTree, 1);
            slySource.SetStartHandler((node, args) =>
            {
                AudioClip audioClip = SoundName.CreateAudioClip(SoundName.shenLanYao);
                // The wait time becomes the shenLanYao clip's length, so slySource ends, and
                // Wake_2 is hidden, when the clip finishes; a 2.5 s clip turns the 1 s wait into
                // 2.5 s.
                slySource.time = audioClip.length;
                AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
                // LeanTween.delayedCall runs on its own timer outside the tree, so Wake is hidden
                // 0.5 s after the clip starts regardless of how far the tree has moved on.
                LeanTween.delayedCall(0.5f, () =>
                {
                    wakePrefab.SetActive(false);
                });
            });
            slySource.SetEndHandler((node, args) =>
            {
                clothTaskInfo.DTEZ_Wake_2.SetActive(false);
            });
            sequence2.AddNode(slySource);
            parallel.AddNode(sequence2);
        }
        //主节点叠加打哈切
        startNode.AddNode(parallel);

        // seq holds the view switch: a 2 s pause, then actionNode2, whose update delegate returns
        // Running as long as UISwitchView.IsPlaying() is true and Success after that.
        SequenceNode seq = new SequenceNode(bTree, string.Empty);
        /*结束界面和叠被子切换界面*/
        WaitTimeAction wt = new WaitTimeAction(bTree, 2);
        seq.AddNode(wt);
        // Polling IsPlaying keeps the later stages from starting while the switch view is still
        // playing.
        ActionNode actionNode2 = new ActionNode(bTree, (action, args) =>
        {
            if (UISwitchView.IsPlaying())
            {
                return BTreeState.Running;
            }
            else
            {
                return BTreeState.Success;
            }
        }, null);
        // ShowView is called once, from the start handler, with 2.0 and a callback. The callback
        // swaps the bedroom setup for the folding setup: Wake_3 hidden, the flat quilt and
        // bigHeadSon shown, the diebeizicamera view selected and loaded from onlyCanera, and the
        // pillow shown.
        actionNode2.SetStartHandler((action, args) =>
        {
            UISwitchView.ShowView(2.0f, ()=>
            {
                 clothTaskInfo.DTEZ_Wake_3.SetActive(false);
                 paveflatPrefab.SetActive(true);
                 bigHeadSonPrefab.SetActive(true);
                 // The camera is looked up by hierarchy path under a root named camera; that path
                 // must exist in the scene when the callback runs, or obj is null and GetComponent
                 // throws.
                 GameObject obj =GameObject.Find("camera/diebeizicamera");
                 CameraViewInfo camera =obj.GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(camera);
                camera.LoadCameraInfo(clothTaskInfo.onlyCanera);
                clothTaskInfo.pillowObj.SetActive(true);
            });
        });
        seq.AddNode(actionNode2);
        startNode.AddNode(seq);

        /*开场等待出现手势*/
        WaitTimeAction startTimeAction1 = new WaitTimeAction(bTree, 1);
        // One second between the view switch and the gesture-and-dialogue stage.
        startNode.AddNode(startTimeAction1);

        /*播放大头儿子对话*/
        ParallelAndNode parallel1 = new ParallelAndNode(bTree, string.Empty);
        // isPlayNodAni is a local captured by the closures below. It stays false until dialogueAni
        // ends; until then the wait after each gesture returns early, keeping its 1.2 s length and
        // playing no nod.
        bool isPlayNodAni = false;
        {
            // parallelAni groups the Wulian animation with a Z_WaitTime call whose handler starts
            // the dieBeiZi_JuQing01 line through SetSpeakAndAudioSource; parallel1 then holds both
            // this group and the gesture sequence seqAni.
            ParallelAndNode parallelAni = new ParallelAndNode(bTree, string.Empty);
            WaitTimeAction dialogueAni = new WaitTimeAction(bTree,1);
            dialogueAni.SetStartHandler((node, agrs) =>
            {
                // dialogueAni's time becomes the Wulian clip length minus 0.1, e.g. a 3.0 s clip
                // gives 2.9 s, so the end handler sets toDaiJiZhaYan just before the clip's last
                // frame.
                var clip=Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.Wulian);
                dialogueAni.time = clip.length-0.1f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.Wulian);
            });
            dialogueAni.SetEndHandler((node, args) =>
            {
                // Setting toDaiJiZhaYan hands the animator back to its idle transition; setting
                // isPlayNodAni here unlocks the nod in any gesture wait that starts later.
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
                isPlayNodAni = true;
            });
            parallelAni.AddNode(dialogueAni);
            // The handler passed to Z_WaitTime plays the first story line; the wait of 1 sits
            // beside dialogueAni in the same parallel group.
            TaskMethod.GetInstance().Z_WaitTime(bTree, parallelAni, 1, (node, args) =>
             {
               
                 TaskMethod.GetInstance().SetSpeakAndAudioSource(
                    SoundName.dieBeiZi_JuQing01, clothTaskInfo.bigHeadSon.GetComponent<Animator>());
             });
            parallel1.AddNode(parallelAni);
        }

        // seqAni holds the three tap gestures in order. Each is followed by a 1.2 s wait that,
        // once isPlayNodAni is true, takes the DianTou clip's length and plays that state.
        SequenceNode seqAni = new SequenceNode(bTree, string.Empty);
        {
            // Gestures01 finishes on a tap on quiltPoint_02 and sets conversion01 on the flat
            // quilt's animator.
            Gestures01 gestures01 = new Gestures01(bTree, clothTaskInfo);
            seqAni.AddNode(gestures01);
            WaitTimeAction paveTime_01 = new WaitTimeAction(bTree, 1.2f);
            paveTime_01.SetStartHandler((node, args) =>
           {
               // Returning early leaves time at 1.2 and the animator untouched, so a gesture
               // finished during the dialogue gets a plain pause; the end handler still sets
               // toDaiJiZhaYan either way.
               if (!isPlayNodAni) return;
               var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
               paveTime_01.time = clip.length;
               clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
           });
            paveTime_01.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            seqAni.AddNode(paveTime_01);
        }
        {
            // Gestures02 finishes on a tap on quiltPoint_01, with the hand hint shown from the
            // start of the step.
            Gestures02 gestures02 = new Gestures02(bTree, clothTaskInfo);
            seqAni.AddNode(gestures02);
            WaitTimeAction paveTime_02 = new WaitTimeAction(bTree, 1.2f);
            paveTime_02.SetStartHandler((node, args) =>
            {
                // Same rule as after the first gesture: no nod, and a fixed 1.2 s, while the
                // dialogue animation has not ended.
                if (!isPlayNodAni) return;
                var clip =Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                    paveTime_02.time = clip.length;
                    clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_02.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            seqAni.AddNode(paveTime_02);
        }
        {
            // Gestures03 finishes on a tap on quiltPoint_03; its OnEnd shows quiltPoint_01 and
            // pillowPos again.
            Gestures03 gestures03 = new Gestures03(bTree, clothTaskInfo);
            seqAni.AddNode(gestures03);
            WaitTimeAction paveTime_03 = new WaitTimeAction(bTree, 1.2f);
            paveTime_03.SetStartHandler((node, args) =>
            {
                // Same early return as the two waits above.
                if (!isPlayNodAni) return;
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_03.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_03.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            seqAni.AddNode(paveTime_03);
        }
        parallel1.AddNode(seqAni);
        startNode.AddNode(parallel1);
       
        // 0.1 s after the gestures, the tidy quilt object replaces the flat one. The Fold nodes
        // below drive the animator on DTEZ_Tidy, so this swap has to come before them.
        WaitTimeAction paveTime = new WaitTimeAction(bTree, 0.1f);
        paveTime.SetEndHandler((node, orgs) =>
        {
            tidyPrefab.SetActive(true);
            paveflatPrefab.SetActive(false);
        });
        startNode.AddNode(paveTime);
        /*展开方被子后，大头儿子的演出*/
        ParallelAndNode parallel2 = new ParallelAndNode(bTree, string.Empty);
        {
            // timeAni plays Guzhang and waits for its clip length; the Z_WaitTime call on
            // parallel2 carries the dieBeiZi_JuQing02 line alongside it.
            WaitTimeAction timeAni = new WaitTimeAction(bTree, 1);
            timeAni.SetStartHandler((node, agrs) =>
            {
                var clip=Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.Guzhang);
                timeAni.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.Guzhang);
            });
            timeAni.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            parallel2.AddNode(timeAni);
        }
        // As with the first line, the speech is started from the handler given to Z_WaitTime with
        // a wait of 1.
        TaskMethod.GetInstance().Z_WaitTime(bTree, parallel2, 1, (node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dieBeiZi_JuQing02, 
                clothTaskInfo.bigHeadSon.GetComponent<Animator>());
        });
        startNode.AddNode(parallel2);
        // One second between the second story line and the first fold.
        WaitTimeAction dieBeiZiTime = new WaitTimeAction(bTree, 1);
        startNode.AddNode(dieBeiZiTime);

        /*叠被子的过程*/
        {
            // Fold_001 waits for a drag between erectArea_01 and erectArea_02; its OnEnd switches
            // on erectArea_03 and erectArea_04, which Fold_002 needs.
            Fold_001 fold_001 = new Fold_001(bTree, clothTaskInfo);
            startNode.AddNode(fold_001);
            // Unlike the gesture waits, the fold waits do not check isPlayNodAni: each always
            // takes the DianTou clip length and plays it.
            WaitTimeAction paveTime_01 = new WaitTimeAction(bTree, 1.2f);
            paveTime_01.SetStartHandler((node, args) =>
            {

                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_01.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_01.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_01);
        }
        {
            // Fold_002 waits for a drag between erectArea_03 and erectArea_04 and sets order_02.
            Fold_002 fold_002 = new Fold_002(bTree, clothTaskInfo);
            startNode.AddNode(fold_002);
            WaitTimeAction paveTime_02 = new WaitTimeAction(bTree, 1.2f);
            paveTime_02.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_02.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_02.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_02);
        }
        {
            // Fold_003 finishes through the checkGuideTouch callback rather than a drag, and sets
            // order_03.
            Fold_003 fold_003 = new Fold_003(bTree, clothTaskInfo);
            startNode.AddNode(fold_003);
            WaitTimeAction paveTime_03 = new WaitTimeAction(bTree, 1.2f);
            paveTime_03.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_03.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_03.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan",true);
            });
            startNode.AddNode(paveTime_03);
        }
        // Half a second before the folded quilt leaves the bed.
        WaitTimeAction waitTime = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(waitTime);
        /*开场自己到指定位置并旋转*/
        MoveAction goToOritation = new MoveAction(bTree, clothTaskInfo.DTEZ_Tidy, new Vector3[] { clothTaskInfo.DTEZ_Tidy.position,
                                                                                          new Vector3(5.521f,0.600f,-5.719f)},0.2f,null, LeanTweenType.linear);
        // The path runs from DTEZ_Tidy.position, as read when this method ran, to the fixed point
        // (5.521, 0.600, -5.719) over 0.2. On start, DTEZ_Tidy is parented under rotatePos so the
        // spin below turns it with rotatePos, and the pillow is put on the Default layer.
        goToOritation.SetStartHandler((node, args) =>
        {
            clothTaskInfo.miniStar.SetActive(true);
            clothTaskInfo.DTEZ_Tidy.SetParent(clothTaskInfo.rotatePos);
            clothTaskInfo.pillowObj.layer = (int)LayerInfo.Default;
        });
        startNode.AddNode(goToOritation);

        /*原地旋转一圈*/
        ParallelAndNode rotationParallel = new ParallelAndNode(bTree, string.Empty);
        // waitRotationTime is added to startNode, not to rotationParallel, so it is a 0.1 s pause
        // before the spin rather than part of it.
        WaitTimeAction waitRotationTime = new WaitTimeAction(bTree, 0.1f);
        startNode.AddNode(waitRotationTime);
        // The target is rotatePos's Euler angles with 360 added to y, e.g. y = 30 gives 390. Start
        // and end therefore differ by one full turn instead of being equal. Both are read at build
        // time.
        Vector3 alittleBigerY = clothTaskInfo.rotatePos.eulerAngles;
        alittleBigerY.y += 360;
        RotateAction rotateX = new RotateAction(bTree, clothTaskInfo.rotatePos, clothTaskInfo.rotatePos.eulerAngles, alittleBigerY, 2f);
        // SetParent with one argument keeps the world pose, so DTEZ_Tidy leaves rotatePos where
        // the spin put it and later moves act on it alone.
        rotateX.SetEndHandler((node, args) =>
        {
            clothTaskInfo.DTEZ_Tidy.SetParent(clothTaskInfo.transform);
        });
        rotationParallel.AddNode(rotateX);
        // audioTime sits beside the 2 s rotation and plays share_MiddleFinish at 1.8 s, 0.2 s
        // before the rotation's duration is up.
        WaitTimeAction audioTime = new WaitTimeAction(bTree, 1.8f);
        audioTime.SetEndHandler((node, args) =>
        {
            AudioClip audioClip = SoundName.CreateAudioClip(SoundName.share_MiddleFinish);
            AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
        });
        rotationParallel.AddNode(audioTime);
        startNode.AddNode(rotationParallel);

        /*回床上去*/
        WaitTimeAction wait = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(wait);
        // goOld reverses goToOritation: from the fixed point back to the build-time
        // DTEZ_Tidy.position over 0.3. Its end hides miniStar, shown since goToOritation started.
        MoveAction goOld = new MoveAction(bTree, clothTaskInfo.DTEZ_Tidy, new Vector3[] {new Vector3(5.521f,0.600f,-5.719f), clothTaskInfo.DTEZ_Tidy.position},0.3f, null, LeanTweenType.linear);
        goOld.SetEndHandler((node, args) =>
        {
            clothTaskInfo.miniStar.SetActive(false);
        });
        startNode.AddNode(goOld);
        WaitTimeAction waitTime1 = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(waitTime1);

        /*放枕头*/
        DragPillowToPos dragPillow = new DragPillowToPos(bTree, clothTaskInfo);
        // DragPillowToPos finishes only when the pillow is dropped on pillowPos; after that the
        // pillow is a child of DTEZ_Tidy and moves with it.
        startNode.AddNode(dragPillow);

        /*小熊走进去，烟花，结束*/
        WaitTimeAction waitTime2 = new WaitTimeAction(bTree, 1f);
        // tidyPrefab is DTEZ_Tidy's GameObject, so this moves the folded quilt, with the pillow
        // now under it, from the build-time position to finalLocation.localPosition over 0.5,
        // after a 1 s pause.
        MoveAction moveAction = new MoveAction(bTree, tidyPrefab.transform,
            new Vector3[] { clothTaskInfo.DTEZ_Tidy.position, clothTaskInfo.finalLocation.localPosition }, 0.5f, null, LeanTweenType.linear);
        startNode.AddNode(waitTime2);
        startNode.AddNode(moveAction);
        // endParallel groups the star effect, a random success line and the final idle animation.
        ParallelAndNode endParallel = new ParallelAndNode(bTree,string.Empty);
        SequenceNode starSequence = new SequenceNode(bTree,string.Empty);
        // 0.2 s after the move the star object is shown; starOver then starts share_starflash
        // through bigHeadSon's Animator and hides the stars when its 5 s are up.
        WaitTimeAction starWait = new WaitTimeAction(bTree, 0.2f);
        starWait.SetEndHandler((node, args) =>
        {
            clothTaskInfo.starPrafab.SetActive(true);
        });
        WaitTimeAction starOver = new WaitTimeAction(bTree, 5f);
        starOver.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(
                SoundName.share_starflash,clothTaskInfo.bigHeadSon.GetComponent<Animator>());
        });
        starOver.SetEndHandler((node, args) =>
        {
            clothTaskInfo.starPrafab.SetActive(false);
        });
        starSequence.AddNode(starWait);
        starSequence.AddNode(starOver);
        endParallel.AddNode(starSequence);
        {
            WaitTimeAction timeAction = new WaitTimeAction(bTree, 1);
            timeAction.SetStartHandler((node, args) =>
            {
              
                    // Random.Range with int bounds excludes the maximum, so any index from 0 to
                    // Length-1 can be picked; taskOkArr needs at least one entry or the index
                    // throws.
                    string audioStr = TaskManager.taskOkArr[Random.Range(0, TaskManager.taskOkArr.Length)];
                    AudioClip clip = SoundName.CreateAudioClip(audioStr);
                    AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
                    // The wait is the clip length but at least 3 s: a 1.8 s clip gives 3, a 4.2 s
                    // clip gives 4.2.
                    timeAction.time = clip.length;
                    if (timeAction.time < 3)
                    {
                        timeAction.time = 3;
                    }
            });
            endParallel.AddNode(timeAction);
        }
        {
            WaitTimeAction endAni = new WaitTimeAction(bTree, 1);
            endAni.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.XiuXianDaiJi);
                // The wait is the XiuXianDaiJi clip length plus 0.5, e.g. a 4 s clip gives 4.5 s.
                endAni.time = clip.length+0.5f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().speed = 0.5f;
                // Play with layer -1 and normalized time 0 restarts the state from its first frame
                // even if it is already playing; the speed set just above halves the animator's
                // playback rate.
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.XiuXianDaiJi,-1,0);
                // Renwu_Beizi and XiaoXiong are left on layer 25 after every pillow drop, and
                // DragPillowToPos.OnStart also puts XiaoXiong on 25; in this method this is the
                // only place that returns these three objects to Default.
                GameObject.Find("Renwu_Beizi").layer = (int)LayerInfo.Default;
                GameObject.Find("zhentou").layer = (int)LayerInfo.Default;
                GameObject.Find("XiaoXiong").layer = (int)LayerInfo.Default;
            });
            endParallel.AddNode(endAni);
        }
        startNode.AddNode(endParallel);
        return startNode;
    }

    /// <summary>
    /// Builds the standalone task and returns it without starting it. It switches to the
    /// sleepcamera view and sets the touch mask to NullMask; CloseAlamr later sets a different mask
    /// for the alarm tap. The root sequence first loads the prefab, then runs
    /// CreateClothFoldQuiltInternalTask, and looping music plays from tree start to completion.
    /// </summary>
    public static MyBehaviorTree CreateClothFoldQuiltTask()
    {
        GameObject obj = GameObject.Find("camera/sleepcamera");
        CameraViewInfo camera = obj.GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(camera);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        //加载预设体
        ActionNode startAction = new ActionNode(bTree, null, null);
        // startAction has no update delegate; its start handler loads the prefab synchronously and
        // instantiates it.
        startAction.SetStartHandler((node, args) =>
         {
             string name = "FoldQuiltClothTaskInfo";
             string path = "Task/FoldQuiltCloth/" + name;
             GameObject pathInst = null;
             // pathInst is assigned inside the callback and renamed after LoadAssetSync returns,
             // so the callback must have run by then. The rename to FoldQuiltClothTaskInfo is what
             // the GameObject.Find calls in the builders and in CloseAlamr rely on.
             LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], (assetObj) =>
             {
                 GameObject prefab = (GameObject)assetObj[0];
                 pathInst = GameObject.Instantiate(prefab);
             });
             pathInst.name = name;
         });
        sequence.AddNode(startAction);

        // The update delegate takes the inner tree stored in actionArgs and returns its Update
        // result each tick, so pathAction keeps running until the inner sequence finishes and ends
        // with its state.
        ActionNode pathAction = new ActionNode(bTree,
              (node, args) =>
              {
                  ParentNode internalTask = args as ParentNode;
                  return internalTask.Update();
              },
              null);
        pathAction.SetStartHandler((node, args) =>
        {
            // The inner tree is built on start, after startAction has instantiated the prefab, so
            // the builder reads FoldQuiltClothTaskInfo.Instance and captures transform positions
            // only once the prefab is in the scene.
            ParentNode internalTask = CreateClothFoldQuiltInternalTask(bTree, FoldQuiltClothTaskInfo.Instance);
            node.actionArgs = internalTask;
         
        });
        sequence.AddNode(pathAction);

        bTree.SetRootNode(sequence);

        // 注册任务开始的事件处理方法
        bTree.AddStartHandler((tree) =>
        {
            // Music loops from tree start; the complete handler stops it whatever state the tree
            // ends in.
            EffectSound.PlaySound(SoundName.otherroommusic,true);
        });
        bTree.AddCompleteHandler((tree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }

    /// <summary>
    /// Builds a shorter sequence with no sleep, alarm, view switch, gestures or dialogue. A single
    /// Z_AddToNode step puts the scene straight into the folding setup, the flat quilt is swapped
    /// for the tidy one, and then the three folds, spin, return, pillow drag and ending follow as
    /// in CreateClothFoldQuiltInternalTask. Only the first fold wait is timed differently, and the
    /// ending leaves object layers alone.
    /// </summary>
    public static ParentNode CreateClothFoldQuiltStoryInternalTask(MyBehaviorTree bTree, FoldQuiltClothTaskInfo clothTaskInfo)
    {
        SequenceNode startNode = new SequenceNode(bTree, string.Empty);
        GameObject targetObj = GameObject.Find("FoldQuiltClothTaskInfo");
        BackSound backSound = new BackSound(targetObj);
        GameObject wakePrefab = clothTaskInfo.DTEZ_Wake.gameObject;
        GameObject SleepPrefab = clothTaskInfo.DTEZ_Sleep.gameObject;
        GameObject paveflatPrefab = clothTaskInfo.DTEZ_PaveflatBZ.gameObject;
        GameObject tidyPrefab = clothTaskInfo.DTEZ_Tidy.gameObject;
        GameObject bigHeadSonPrefab = clothTaskInfo.bigHeadSon;
        BackSound sleepAudioSource = new BackSound(SleepPrefab);

        // The handler given to Z_AddToNode does in one step what the wake stages and the switch
        // callback do in the full sequence: folding objects and camera on, every wake and sleep
        // object off.
        TaskMethod.GetInstance().Z_AddToNode(bTree, startNode, (node, args) =>
        {
            clothTaskInfo.DTEZ_Wake_3.SetActive(false); // 结束时确保隐藏"起床"的动画
            paveflatPrefab.SetActive(true);             // 激活"开始叠床"的物体
            bigHeadSonPrefab.SetActive(true);           // 激活大头儿子物体
            GameObject pillowObj = GameObject.Find("camera/diebeizicamera");
            CameraViewInfo camera = pillowObj.GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera);		// 切换摄像机
            camera.LoadCameraInfo(clothTaskInfo.onlyCanera);  // 切换到叠被子的摄像机位置
            clothTaskInfo.pillowObj.SetActive(true);
            wakePrefab.SetActive(false);
            clothTaskInfo.DTEZ_Wake_2.SetActive(false);
            clothTaskInfo.DTEZ_Wake_3.SetActive(false);// 结束时确保隐藏"起床"的动画
            SleepPrefab.SetActive(false);
        });


        /*放床单*/
        WaitTimeAction paveTime = new WaitTimeAction(bTree, 0.1f);
        // As in the full sequence, the tidy quilt replaces the flat one 0.1 s after the setup
        // step, before any Fold node drives DTEZ_Tidy's animator.
        paveTime.SetEndHandler((node, orgs) =>
        {
            tidyPrefab.SetActive(true);
            paveflatPrefab.SetActive(false);
        });
        startNode.AddNode(paveTime);
        // One second between the quilt swap and the first fold.
        WaitTimeAction dialogueTime = new WaitTimeAction(bTree, 1);
        startNode.AddNode(dialogueTime);

        {
            Fold_001 fold_001 = new Fold_001(bTree, clothTaskInfo);
            startNode.AddNode(fold_001);
            WaitTimeAction paveTime_01 = new WaitTimeAction(bTree, 1.2f);
            paveTime_01.SetStartHandler((node, args) =>
            {
                // Here the first nod wait is the DianTou length minus 0.5, e.g. a 2.0 s clip gives
                // 1.5 s; the two later fold waits use the full length.
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_01.time = clip.length-0.5f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_01.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_01);
        }
        {
            Fold_002 fold_002 = new Fold_002(bTree, clothTaskInfo);
            startNode.AddNode(fold_002);
            WaitTimeAction paveTime_02 = new WaitTimeAction(bTree, 1.2f);
            paveTime_02.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_02.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_02.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_02);
        }
        {
            Fold_003 fold_003 = new Fold_003(bTree, clothTaskInfo);
            startNode.AddNode(fold_003);
            WaitTimeAction paveTime_03 = new WaitTimeAction(bTree, 1.2f);
            paveTime_03.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_03.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_03.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_03);
        }
        // From here to the end the steps match CreateClothFoldQuiltInternalTask, with the same
        // fixed point and build-time positions.
        WaitTimeAction waitTime = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(waitTime);
        /*开场自己到指定位置并旋转*/
        MoveAction goToOritation = new MoveAction(bTree, clothTaskInfo.DTEZ_Tidy, new Vector3[] { clothTaskInfo.DTEZ_Tidy.position,
                                                                                          new Vector3(5.521f,0.600f,-5.719f)},0.2f,null, LeanTweenType.linear);
        // DTEZ_Tidy moves under rotatePos so the spin turns it; the pillow goes to the Default
        // layer.
        goToOritation.SetStartHandler((node, args) =>
        {
            clothTaskInfo.miniStar.SetActive(true);
            clothTaskInfo.DTEZ_Tidy.SetParent(clothTaskInfo.rotatePos);
            clothTaskInfo.pillowObj.layer = (int)LayerInfo.Default;
        });
        startNode.AddNode(goToOritation);

        /*原地旋转一圈*/
        ParallelAndNode rotationParallel = new ParallelAndNode(bTree, string.Empty);
        WaitTimeAction waitRotationTime = new WaitTimeAction(bTree, 0.1f);
        startNode.AddNode(waitRotationTime);
        // y plus 360 gives a one-turn target, e.g. 90 becomes 450; the angles are read at build
        // time.
        Vector3 alittleBigerY = clothTaskInfo.rotatePos.eulerAngles;
        alittleBigerY.y += 360;
        RotateAction rotateX = new RotateAction(bTree, clothTaskInfo.rotatePos, clothTaskInfo.rotatePos.eulerAngles, alittleBigerY, 2f);
        rotateX.SetEndHandler((node, args) =>
        {
            clothTaskInfo.DTEZ_Tidy.SetParent(clothTaskInfo.transform);
        });
        rotationParallel.AddNode(rotateX);
        WaitTimeAction audioTime = new WaitTimeAction(bTree, 1.8f);
        audioTime.SetEndHandler((node, args) =>
        {
            AudioClip audioClip = SoundName.CreateAudioClip(SoundName.share_MiddleFinish);
            AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
        });
        rotationParallel.AddNode(audioTime);
        startNode.AddNode(rotationParallel);

        /*回床上去*/
        WaitTimeAction wait = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(wait);
        // Returns DTEZ_Tidy from the fixed point to its build-time position and hides miniStar at
        // the end.
        MoveAction goOld = new MoveAction(bTree, clothTaskInfo.DTEZ_Tidy, new Vector3[] {new Vector3(5.521f,0.600f,-5.719f), clothTaskInfo.DTEZ_Tidy.position},0.3f, null, LeanTweenType.linear);
        goOld.SetEndHandler((node, args) =>
        {
            clothTaskInfo.miniStar.SetActive(false);
        });
        startNode.AddNode(goOld);
        WaitTimeAction waitTime1 = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(waitTime1);

        /*放枕头*/
        DragPillowToPos dragPillow = new DragPillowToPos(bTree, clothTaskInfo);
        // The pillow drag ends only on a drop onto pillowPos, which parents the pillow to
        // DTEZ_Tidy.
        startNode.AddNode(dragPillow);

        /*小熊走进去，烟花，结束*/
        WaitTimeAction waitTime2 = new WaitTimeAction(bTree, 1f);
        // Moves the folded quilt and pillow to finalLocation.localPosition over 0.5 after a 1 s
        // pause.
        MoveAction moveAction = new MoveAction(bTree, tidyPrefab.transform, 
            new Vector3[] { clothTaskInfo.DTEZ_Tidy.position, clothTaskInfo.finalLocation.localPosition }, 0.5f, null, LeanTweenType.linear);
        startNode.AddNode(waitTime2);
        startNode.AddNode(moveAction);
        ParallelAndNode endParallel = new ParallelAndNode(bTree, string.Empty);
        SequenceNode starSequence = new SequenceNode(bTree, string.Empty);
        WaitTimeAction starWait = new WaitTimeAction(bTree, 0.2f);
        starWait.SetEndHandler((node, args) =>
        {
            clothTaskInfo.starPrafab.SetActive(true);
        });
        WaitTimeAction starOver = new WaitTimeAction(bTree, 5);
        starOver.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(
                SoundName.share_starflash, clothTaskInfo.bigHeadSon.GetComponent<Animator>());
        });
        starOver.SetEndHandler((node, args) =>
        {
            clothTaskInfo.starPrafab.SetActive(false);
        });
        starSequence.AddNode(starWait);
        starSequence.AddNode(starOver);
        endParallel.AddNode(starSequence);
        {
            WaitTimeAction timeAction = new WaitTimeAction(bTree, 1);
            timeAction.SetStartHandler((node, args) =>
            {
                   
                    // Picks any entry of taskOkArr; the wait then lasts the clip length, but never
                    // less than 3 s.
                    string audioStr = TaskManager.taskOkArr[Random.Range(0, TaskManager.taskOkArr.Length)];
                    AudioClip clip = SoundName.CreateAudioClip(audioStr);
                    AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
                    timeAction.time = clip.length;
                    if (timeAction.time < 3)
                    {
                        timeAction.time = 3;
                    }
            });
            endParallel.AddNode(timeAction);
        }
        {
            WaitTimeAction endAni = new WaitTimeAction(bTree, 1);
            endAni.SetStartHandler((node, args) =>
            {
                // Unlike the full sequence's ending, this one does not put Renwu_Beizi, zhentou
                // and XiaoXiong back on the Default layer.
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.XiuXianDaiJi);
                endAni.time = clip.length + 0.5f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().speed = 0.5f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.XiuXianDaiJi, -1, 0);
            });
            endParallel.AddNode(endAni);
        }
        startNode.AddNode(endParallel);
        return startNode;
    }

    /// <summary>
    /// Builds the full sequence without its first two stages: it opens at the wake stage, with no
    /// sleep sound and no alarm, then runs the view switch, gestures with dialogue, folds, spin,
    /// pillow drag and ending as in CreateClothFoldQuiltInternalTask. Its ending does not put
    /// Renwu_Beizi, zhentou and XiaoXiong back on the Default layer.
    /// </summary>
    public static ParentNode CreateClothFoldQuiltStory02InternalTask(MyBehaviorTree bTree, FoldQuiltClothTaskInfo clothTaskInfo)
    {
        GameObject targetObj = GameObject.Find("FoldQuiltClothTaskInfo");
        BackSound backSound = new BackSound(targetObj);
        GameObject wakePrefab = clothTaskInfo.DTEZ_Wake.gameObject;
        GameObject SleepPrefab = clothTaskInfo.DTEZ_Sleep.gameObject;
        GameObject paveflatPrefab = clothTaskInfo.DTEZ_PaveflatBZ.gameObject;
        GameObject tidyPrefab = clothTaskInfo.DTEZ_Tidy.gameObject;
        GameObject bigHeadSonPrefab = clothTaskInfo.bigHeadSon;
        BackSound sleepAudioSource = new BackSound(SleepPrefab);
        // startNode is returned; the wake stage is its first child here, so the wake objects
        // appear 2 s after this sequence starts.
        SequenceNode startNode = new SequenceNode(bTree, string.Empty);

        /*打哈切*/
        ParallelAndNode parallel = new ParallelAndNode(bTree, string.Empty);
        // After 2 s the three wake objects replace the sleep object; sequence2 beside it waits,
        // then plays shenLanYao.
        WaitTimeAction _waitTime = new WaitTimeAction(bTree, 2);
        _waitTime.SetEndHandler((node, args) => {
            wakePrefab.SetActive(true);
            clothTaskInfo.DTEZ_Wake_2.SetActive(true);
            clothTaskInfo.DTEZ_Wake_3.SetActive(true);
            SleepPrefab.SetActive(false);
        });
        parallel.AddNode(_waitTime);
        {
            SequenceNode sequence2 = new SequenceNode(bTree, string.Empty);
            TaskMethod.GetInstance().Z_WaitTime(bTree, sequence2, 4, null);
            WaitTimeAction slySource = new WaitTimeAction(bTree, 1);
            slySource.SetStartHandler((node, args) =>
            {
                AudioClip audioClip = SoundName.CreateAudioClip(SoundName.shenLanYao);
                // The wait becomes the clip length, so Wake_2 is hidden as the clip ends; Wake is
                // hidden 0.5 s after it starts.
                slySource.time = audioClip.length;
                AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
                LeanTween.delayedCall(0.5f, () =>
                {
                    wakePrefab.SetActive(false);
                });
            });
            slySource.SetEndHandler((node, args) =>
            {
                clothTaskInfo.DTEZ_Wake_2.SetActive(false);
            });
            sequence2.AddNode(slySource);
            parallel.AddNode(sequence2);
        }
        //主节点叠加打哈切
        startNode.AddNode(parallel);

        // A 2 s pause, then a node that stays Running while UISwitchView plays; the ShowView
        // callback sets up the folding view.
        SequenceNode seq = new SequenceNode(bTree, string.Empty);
        /*结束界面和叠被子切换界面*/
        WaitTimeAction wt = new WaitTimeAction(bTree, 2);
        seq.AddNode(wt);
        ActionNode actionNode2 = new ActionNode(bTree, (action, args) =>
        {
            if (UISwitchView.IsPlaying())
            {
                return BTreeState.Running;
            }
            else
            {
                return BTreeState.Success;
            }
        }, null);
        actionNode2.SetStartHandler((action, args) =>
        {
            UISwitchView.ShowView(2.0f, () =>
            {
                clothTaskInfo.DTEZ_Wake_3.SetActive(false);
                paveflatPrefab.SetActive(true);
                bigHeadSonPrefab.SetActive(true);
                GameObject obj = GameObject.Find("camera/diebeizicamera");
                CameraViewInfo camera = obj.GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(camera);
                camera.LoadCameraInfo(clothTaskInfo.onlyCanera);
                clothTaskInfo.pillowObj.SetActive(true);
            });
        });
        seq.AddNode(actionNode2);
        startNode.AddNode(seq);

        /*开场等待出现手势*/
        WaitTimeAction startTimeAction1 = new WaitTimeAction(bTree, 1);
        startNode.AddNode(startTimeAction1);

        /*播放大头儿子对话*/
        ParallelAndNode parallel1 = new ParallelAndNode(bTree, string.Empty);
        // Captured flag: the gesture waits below play DianTou only after dialogueAni's end handler
        // has set it.
        bool isPlayNodAni = false;
        {
            ParallelAndNode parallelAni = new ParallelAndNode(bTree, string.Empty);
            WaitTimeAction dialogueAni = new WaitTimeAction(bTree, 1);
            dialogueAni.SetStartHandler((node, agrs) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.Wulian);
                // Wulian clip length minus 0.1, e.g. 3.0 s gives 2.9 s.
                dialogueAni.time = clip.length - 0.1f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.Wulian);
            });
            dialogueAni.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
                isPlayNodAni = true;
            });
            parallelAni.AddNode(dialogueAni);
            TaskMethod.GetInstance().Z_WaitTime(bTree, parallelAni, 1, (node, args) =>
            {

                TaskMethod.GetInstance().SetSpeakAndAudioSource(
                   SoundName.dieBeiZi_JuQing01, clothTaskInfo.bigHeadSon.GetComponent<Animator>());
            });
            parallel1.AddNode(parallelAni);
        }

        SequenceNode seqAni = new SequenceNode(bTree, string.Empty);
        {
            Gestures01 gestures01 = new Gestures01(bTree, clothTaskInfo);
            seqAni.AddNode(gestures01);
            WaitTimeAction paveTime_01 = new WaitTimeAction(bTree, 1.2f);
            paveTime_01.SetStartHandler((node, args) =>
            {
                // While the dialogue animation runs, the wait keeps 1.2 s and plays no nod.
                if (!isPlayNodAni) return;
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_01.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_01.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            seqAni.AddNode(paveTime_01);
        }
        {
            Gestures02 gestures02 = new Gestures02(bTree, clothTaskInfo);
            seqAni.AddNode(gestures02);
            WaitTimeAction paveTime_02 = new WaitTimeAction(bTree, 1.2f);
            paveTime_02.SetStartHandler((node, args) =>
            {
                if (!isPlayNodAni) return;
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_02.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_02.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            seqAni.AddNode(paveTime_02);
        }
        {
            Gestures03 gestures03 = new Gestures03(bTree, clothTaskInfo);
            seqAni.AddNode(gestures03);
            WaitTimeAction paveTime_03 = new WaitTimeAction(bTree, 1.2f);
            paveTime_03.SetStartHandler((node, args) =>
            {
                if (!isPlayNodAni) return;
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_03.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_03.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            seqAni.AddNode(paveTime_03);
        }
        parallel1.AddNode(seqAni);
        startNode.AddNode(parallel1);

        // The tidy quilt replaces the flat one 0.1 s after the last gesture, before the Fold nodes
        // use its animator.
        WaitTimeAction paveTime = new WaitTimeAction(bTree, 0.1f);
        paveTime.SetEndHandler((node, orgs) =>
        {
            tidyPrefab.SetActive(true);
            paveflatPrefab.SetActive(false);
        });
        startNode.AddNode(paveTime);
        /*展开方被子后，大头儿子的演出*/
        ParallelAndNode parallel2 = new ParallelAndNode(bTree, string.Empty);
        {
            WaitTimeAction timeAni = new WaitTimeAction(bTree, 1);
            timeAni.SetStartHandler((node, agrs) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.Guzhang);
                timeAni.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.Guzhang);
            });
            timeAni.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            parallel2.AddNode(timeAni);
        }
        // Starts the dieBeiZi_JuQing02 line beside the Guzhang animation.
        TaskMethod.GetInstance().Z_WaitTime(bTree, parallel2, 1, (node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dieBeiZi_JuQing02,
                clothTaskInfo.bigHeadSon.GetComponent<Animator>());
        });
        startNode.AddNode(parallel2);
        WaitTimeAction dieBeiZiTime = new WaitTimeAction(bTree, 1);
        startNode.AddNode(dieBeiZiTime);

        /*叠被子的过程*/
        {
            Fold_001 fold_001 = new Fold_001(bTree, clothTaskInfo);
            startNode.AddNode(fold_001);
            WaitTimeAction paveTime_01 = new WaitTimeAction(bTree, 1.2f);
            // The fold waits ignore isPlayNodAni and always play DianTou for its full length.
            paveTime_01.SetStartHandler((node, args) =>
            {

                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_01.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_01.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_01);
        }
        {
            Fold_002 fold_002 = new Fold_002(bTree, clothTaskInfo);
            startNode.AddNode(fold_002);
            WaitTimeAction paveTime_02 = new WaitTimeAction(bTree, 1.2f);
            paveTime_02.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_02.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_02.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_02);
        }
        {
            Fold_003 fold_003 = new Fold_003(bTree, clothTaskInfo);
            startNode.AddNode(fold_003);
            WaitTimeAction paveTime_03 = new WaitTimeAction(bTree, 1.2f);
            paveTime_03.SetStartHandler((node, args) =>
            {
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.DianTou);
                paveTime_03.time = clip.length;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
            });
            paveTime_03.SetEndHandler((node, args) =>
            {
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().SetBool("toDaiJiZhaYan", true);
            });
            startNode.AddNode(paveTime_03);
        }
        // The spin and return below use the same fixed point and build-time positions as the other
        // two builders.
        WaitTimeAction waitTime = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(waitTime);
        /*开场自己到指定位置并旋转*/
        MoveAction goToOritation = new MoveAction(bTree, clothTaskInfo.DTEZ_Tidy, new Vector3[] { clothTaskInfo.DTEZ_Tidy.position,
                                                                                          new Vector3(5.521f,0.600f,-5.719f)},0.2f,null, LeanTweenType.linear);
        goToOritation.SetStartHandler((node, args) =>
        {
            clothTaskInfo.miniStar.SetActive(true);
            clothTaskInfo.DTEZ_Tidy.SetParent(clothTaskInfo.rotatePos);
            clothTaskInfo.pillowObj.layer = (int)LayerInfo.Default;
        });
        startNode.AddNode(goToOritation);

        /*原地旋转一圈*/
        ParallelAndNode rotationParallel = new ParallelAndNode(bTree, string.Empty);
        WaitTimeAction waitRotationTime = new WaitTimeAction(bTree, 0.1f);
        startNode.AddNode(waitRotationTime);
        // One full turn on y, read at build time: 30 becomes 390.
        Vector3 alittleBigerY = clothTaskInfo.rotatePos.eulerAngles;
        alittleBigerY.y += 360;
        RotateAction rotateX = new RotateAction(bTree, clothTaskInfo.rotatePos, clothTaskInfo.rotatePos.eulerAngles, alittleBigerY, 2f);
        rotateX.SetEndHandler((node, args) =>
        {
            clothTaskInfo.DTEZ_Tidy.SetParent(clothTaskInfo.transform);
        });
        rotationParallel.AddNode(rotateX);
        WaitTimeAction audioTime = new WaitTimeAction(bTree, 1.8f);
        audioTime.SetEndHandler((node, args) =>
        {
            AudioClip audioClip = SoundName.CreateAudioClip(SoundName.share_MiddleFinish);
            AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
        });
        rotationParallel.AddNode(audioTime);
        startNode.AddNode(rotationParallel);

        /*回床上去*/
        WaitTimeAction wait = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(wait);
        // From the fixed point back to DTEZ_Tidy's build-time position over 0.3.
        MoveAction goOld = new MoveAction(bTree, clothTaskInfo.DTEZ_Tidy, new Vector3[] { new Vector3(5.521f, 0.600f, -5.719f), clothTaskInfo.DTEZ_Tidy.position }, 0.3f, null, LeanTweenType.linear);
        goOld.SetEndHandler((node, args) =>
        {
            clothTaskInfo.miniStar.SetActive(false);
        });
        startNode.AddNode(goOld);
        WaitTimeAction waitTime1 = new WaitTimeAction(bTree, 0.5f);
        startNode.AddNode(waitTime1);

        /*放枕头*/
        DragPillowToPos dragPillow = new DragPillowToPos(bTree, clothTaskInfo);
        startNode.AddNode(dragPillow);

        /*小熊走进去，烟花，结束*/
        WaitTimeAction waitTime2 = new WaitTimeAction(bTree, 1f);
        // The quilt and pillow move to finalLocation.localPosition over 0.5.
        MoveAction moveAction = new MoveAction(bTree, tidyPrefab.transform,
            new Vector3[] { clothTaskInfo.DTEZ_Tidy.position, clothTaskInfo.finalLocation.localPosition }, 0.5f, null, LeanTweenType.linear);
        startNode.AddNode(waitTime2);
        startNode.AddNode(moveAction);
        ParallelAndNode endParallel = new ParallelAndNode(bTree, string.Empty);
        SequenceNode starSequence = new SequenceNode(bTree, string.Empty);
        WaitTimeAction starWait = new WaitTimeAction(bTree, 0.2f);
        starWait.SetEndHandler((node, args) =>
        {
            clothTaskInfo.starPrafab.SetActive(true);
        });
        WaitTimeAction starOver = new WaitTimeAction(bTree, 5);
        starOver.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(
                SoundName.share_starflash, clothTaskInfo.bigHeadSon.GetComponent<Animator>());
        });
        starOver.SetEndHandler((node, args) =>
        {
            clothTaskInfo.starPrafab.SetActive(false);
        });
        starSequence.AddNode(starWait);
        starSequence.AddNode(starOver);
        endParallel.AddNode(starSequence);
        {
            WaitTimeAction timeAction = new WaitTimeAction(bTree, 1);
            timeAction.SetStartHandler((node, args) =>
            {

                // taskOkArr must hold at least one entry; the wait is at least 3 s.
                string audioStr = TaskManager.taskOkArr[Random.Range(0, TaskManager.taskOkArr.Length)];
                AudioClip clip = SoundName.CreateAudioClip(audioStr);
                AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
                timeAction.time = clip.length;
                if (timeAction.time < 3)
                {
                    timeAction.time = 3;
                }
            });
            endParallel.AddNode(timeAction);
        }
        {
            WaitTimeAction endAni = new WaitTimeAction(bTree, 1);
            endAni.SetStartHandler((node, args) =>
            {
                // Waits the XiuXianDaiJi clip length plus 0.5 and replays that state from frame 0
                // at half speed.
                var clip = Utility.GetAnimatorClip(clothTaskInfo.bigHeadSon.GetComponent<Animator>(), DaTouErZiAnim.XiuXianDaiJi);
                endAni.time = clip.length + 0.5f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().speed = 0.5f;
                clothTaskInfo.bigHeadSon.GetComponent<Animator>().Play(DaTouErZiAnim.XiuXianDaiJi, -1, 0);
            });
            endParallel.AddNode(endAni);
        }
        startNode.AddNode(endParallel);
        return startNode;
    }

    /// <summary>
    /// Builds a story variant in which storyID picks both the starting camera and the inner
    /// sequence. "3710" starts on the diebeizicamera view, and every other value, null included,
    /// starts on sleepcamera. Only "2710" runs CreateClothFoldQuiltStory02InternalTask; every other
    /// value runs CreateClothFoldQuiltStoryInternalTask. The prefab load, update forwarding and
    /// music handling match CreateClothFoldQuiltTask.
    /// </summary>
    public static MyBehaviorTree CreateClothFoldQuiltStoryTask(string storyID = null)
    {
        // C# string == compares contents, and a null storyID simply fails the test and takes the
        // else branch.
        if (storyID == "3710")
        {
            GameObject obj = GameObject.Find("camera/diebeizicamera");
            CameraViewInfo camera = obj.GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera);
        }
        else
        {
            GameObject obj = GameObject.Find("camera/sleepcamera");
            CameraViewInfo camera = obj.GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera);
        }
        // The touch mask is cleared the same way for every storyID.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        //加载预设体
        ActionNode startAction = new ActionNode(bTree, null, null);
        // Same synchronous load and rename as in CreateClothFoldQuiltTask; the inner builders and
        // CloseAlamr find the instance by this name.
        startAction.SetStartHandler((node, args) =>
        {
            string name = "FoldQuiltClothTaskInfo";
            string path = "Task/FoldQuiltCloth/" + name;
            GameObject pathInst = null;
            // pathInst is assigned in the callback and renamed after LoadAssetSync returns, so the
            // callback must have run by then.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], (assetObj) =>
             {
                 GameObject prefab = (GameObject)assetObj[0];
                 pathInst = GameObject.Instantiate(prefab);
             });
            pathInst.name = name;
        });
        sequence.AddNode(startAction);

        // Forwards each tick to the inner sequence kept in actionArgs and returns its state.
        ActionNode pathAction = new ActionNode(bTree,
              (node, args) =>
              {
                  ParentNode internalTask = args as ParentNode;
                  return internalTask.Update();
              },
              null);
        pathAction.SetStartHandler((node, args) =>
        {
            // Only "2710" picks the variant that starts at the wake stage; every other ID, "3710"
            // included, gets the variant that begins already in the folding setup.
            if (storyID == "2710")
            {
                ParentNode internalTask = CreateClothFoldQuiltStory02InternalTask(bTree, FoldQuiltClothTaskInfo.Instance);
                node.actionArgs = internalTask;
            }
            else
            {
                ParentNode internalTask = CreateClothFoldQuiltStoryInternalTask(bTree, FoldQuiltClothTaskInfo.Instance);
                node.actionArgs = internalTask;
            }
            
        });
        sequence.AddNode(pathAction);

        bTree.SetRootNode(sequence);

        // 注册任务开始的事件处理方法
        bTree.AddStartHandler((tree) =>
        {
            // Music loops from tree start and is stopped by the complete handler.
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }

    #endregion
    #region 任务内的逻辑功能
    /// <summary>
    /// 响铃处理
    /// </summary>
    class CloseAlamr : ActionNode
    {
        /// <summary>
        /// Waits for a tap on the clock. OnStart speeds up and plays the clock animation, starts
        /// the dingding sound and hooks the click; the click sets isShut, OnUpdate then returns
        /// Success, and OnEnd unhooks the click and stops the sound.
        /// </summary>
        FoldQuiltClothTaskInfo foldQuilt;
        /// <summary>
        /// Set only by OnPointerClick and never cleared, so an instance finishes once.
        /// </summary>
        bool isShut;
        GameObject obj;
        BackSound source;
        public CloseAlamr(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo clothTask)
            : base(behaviorTree, null, null)
        {
            foldQuilt = clothTask;
            // The BackSound is built on the renamed prefab instance, found by name when the node
            // is constructed, which happens while the inner tree is being built.
            obj = GameObject.Find("FoldQuiltClothTaskInfo");
            source = new BackSound(obj);
        }

        protected override void OnStart()
        {
            foldQuilt.clockAni.speed = 2;//设置动画加速播放
            foldQuilt.clockAni.Play("DongHua_RenWu");//播放一次振铃动画
            source.Play(SoundName.dingding);
            // Switches the touch mask from NullMask to ClearUpLayerMask for the clock tap.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
            SetOnClick(OnPointerClick);
        }

        protected override void OnEnd()
        {
            // Registers null in place of OnPointerClick before stopping the sound.
            SetOnClick(null);
            source.Stop();
        }
        /// <summary>
        /// 设置物体单击事件
        /// </summary>
        /// <param name="eventHandler"></param>
        private void SetOnClick(EventInterface.EventHandler eventHandler)
        {
            // The click handler is set on the EventInterface of the clock animator's own
            // GameObject.
            EventInterface eventInterface = foldQuilt.clockAni.GetComponent<EventInterface>();
            eventInterface.SetClickHandler(eventHandler);
        }
        /// <summary>
        /// 单击事件的实际内容
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="data"></param>
        /// <param name="interObj"></param>
        private void OnPointerClick(GameObject obj, PointerEventData data, GameObject interObj)
        {
            foldQuilt.clockAni.Play("empty");//运行空动画，使之暂停在第一帧（动画的第一帧是没有开启闹钟响铃的）
            isShut = true;
        }
        protected override BTreeState OnUpdate()
        {
            if (isShut)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }
    /// <summary>
    /// 手势指引处理，在创建物体完毕后处理
    /// </summary>
    class Gestures01 : ActionNode
    {
        /// <summary>
        /// Waits for a tap on quiltPoint_02, reported through the click handler on quiltPoint_01's
        /// parent, and shows the hand hint at most once if the player is slow or misses.
        /// </summary>
        FoldQuiltClothTaskInfo foldQuiltInfo;
        Animator ani;
        /// <summary>
        /// Starts true and is set false the first time the hint is shown or on a correct tap;
        /// nothing in this class sets it true again.
        /// </summary>
        bool isExecute;
        bool isOver;
        /// <summary>
        /// index counts wrong taps; timer holds Time.time from OnStart or from the latest wrong
        /// tap.
        /// </summary>
        int index;
        float timer;
        public Gestures01(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            isExecute = true;
            foldQuiltInfo = info;
            ani = ani = foldQuiltInfo.DTEZ_PaveflatBZ.GetComponent<Animator>();
        }
        protected override void OnStart()
        {
            foldQuiltInfo.pillowPos.gameObject.SetActive(false);//设置枕头放置点不可见
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            // timer stores a clock reading rather than accumulating, so the idle check below
            // compares against Time.time.
            timer = Time.time;
            SetClickEvent(OnPointEvent);
        }
        protected override void OnEnd()
        {
            SetClickEvent(null);
            // OnEnd restores the centred pivot and hides the hand, so the next gesture can place
            // it again.
            foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            foldQuiltInfo.quiltPonitHand.gameObject.SetActive(false);
            index = 0;
        }
        protected override BTreeState OnUpdate()
        {
            // Idle rule: 5 s after OnStart or the last wrong tap, with fewer than two misses, the
            // hint is shown; a miss at 3 s resets timer, so the hint waits until 8 s.
            if (Time.time - timer >= 5 && isExecute)
            {
                if (index == 0 || index == 1)
                {
                    foldQuiltInfo.quiltPonitHand.gameObject.SetActive(true);
                    // The pivot offset places the hand relative to its own RectTransform;
                    // Gestures02 and Gestures03 use their own offsets, and each OnEnd resets it to
                    // (0.5, 0.5).
                    foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(-1.1f, 0.66f);
                    index = 0;
                    isExecute = false;
                }
            }
            // Miss rule: two wrong taps show the hint on the next update, even before 5 s;
            // isExecute then turns false, so neither rule fires again.
            if (index >= 2 && isExecute)
            {
                foldQuiltInfo.quiltPonitHand.gameObject.SetActive(true);
                foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(-1.1f, 0.66f);
                index = 0;
                isExecute = false;
            }
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// 设置点击事件
        /// </summary>
        /// <param name="handel"></param>
        private void SetClickEvent(EventInterface.EventHandler handel)
        {
            EventInterface eventInterface = foldQuiltInfo.quiltPoint_01.parent.GetComponent<EventInterface>();
            eventInterface.SetClickHandler(handel);
        }
        private void OnPointEvent(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // Matching is by the name of the object under the pointer, so any object that shares
            // quiltPoint_02's name counts as a hit.
            if (data.pointerEnter.gameObject.name == foldQuiltInfo.quiltPoint_02.name)
            {
                // Gestures02 and Gestures03 set conversion02 and conversion03 on this same
                // flat-quilt animator.
                ani.SetBool("conversion01", true);
                isOver = true;
                AudioClip audio = SoundName.CreateAudioClip(SoundName.puPingBeiZi);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
                isExecute = false;
            }
            else
            {
                // A miss counts toward the two-miss rule and restarts the 5 s idle window.
                index++;
                timer = Time.time;
            }
        }
    }

    class Gestures02 : ActionNode
    {
        /// <summary>
        /// Waits for a tap on quiltPoint_01, with the hand hint shown for the whole step.
        /// </summary>
        FoldQuiltClothTaskInfo foldQuiltInfo;
        Animator ani;
        bool isOver;
        public Gestures02(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            foldQuiltInfo = info;
            ani = ani = foldQuiltInfo.DTEZ_PaveflatBZ.GetComponent<Animator>();
        }
        protected override void OnStart()
        {
            // Points 02 and 03 are hidden so only point 01 is left to tap; OnEnd shows point 03
            // again for Gestures03.
            foldQuiltInfo.quiltPoint_02.gameObject.SetActive(false);
            foldQuiltInfo.quiltPoint_03.gameObject.SetActive(false);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            foldQuiltInfo.quiltPonitHand.gameObject.SetActive(true);
            foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(-2.49f, 1.46f);
            SetClickEvent(OnPointEvent);
        }
        protected override void OnEnd()
        {
            SetClickEvent(null);
            foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            foldQuiltInfo.quiltPonitHand.gameObject.SetActive(false);
            foldQuiltInfo.quiltPoint_03.gameObject.SetActive(true);
        }
        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        private void SetClickEvent(EventInterface.EventHandler handel)
        {
            // All three gesture nodes set their handler on the same EventInterface, on
            // quiltPoint_01's parent, and each clears it with null in OnEnd.
            EventInterface eventInterface = foldQuiltInfo.quiltPoint_01.parent.GetComponent<EventInterface>();
            eventInterface.SetClickHandler(handel);
        }
        private void OnPointEvent(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // There is no else branch: a wrong tap changes nothing.
            if (data.pointerEnter.gameObject.name == foldQuiltInfo.quiltPoint_01.name)
            {
                ani.SetBool("conversion02", true);
                isOver = true;
                AudioClip audio = SoundName.CreateAudioClip(SoundName.puPingBeiZi);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
            }
        }
    }
    class Gestures03 : ActionNode
    {
        /// <summary>
        /// Waits for a tap on quiltPoint_03, with the hint shown for the whole step.
        /// </summary>
        FoldQuiltClothTaskInfo foldQuiltInfo;
        Animator ani;
        bool isOver;
        public Gestures03(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            foldQuiltInfo = info;
            ani = ani = foldQuiltInfo.DTEZ_PaveflatBZ.GetComponent<Animator>();
        }

        protected override void OnStart()
        {
            // Point 01 is hidden while point 03 is the target; OnEnd shows it again and shows
            // pillowPos, hidden since Gestures01 started.
            foldQuiltInfo.quiltPoint_01.gameObject.SetActive(false);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            foldQuiltInfo.quiltPonitHand.gameObject.SetActive(true);
            foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(-4.16f, -1.14f);
            SetClickEvent(OnPointEvent);
        }
        protected override void OnEnd()
        {
            SetClickEvent(null);
            foldQuiltInfo.quiltPonitHand.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            foldQuiltInfo.quiltPonitHand.gameObject.SetActive(false);
            foldQuiltInfo.quiltPoint_01.gameObject.SetActive(true);
            foldQuiltInfo.pillowPos.gameObject.SetActive(true);
        }
        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        private void SetClickEvent(EventInterface.EventHandler handel)
        {
            EventInterface eventInterface = foldQuiltInfo.quiltPoint_01.parent.GetComponent<EventInterface>();
            eventInterface.SetClickHandler(handel);
        }
        private void OnPointEvent(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (data.pointerEnter.gameObject.name == foldQuiltInfo.quiltPoint_03.name)
            {
                ani.SetBool("conversion03", true);
                isOver = true;
                AudioClip audio = SoundName.CreateAudioClip(SoundName.puPingBeiZi);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
            }
        }
    }
    class Fold_001 : ActionNode
    {
        /// <summary>
        /// Waits for a drag that begins on erectArea_01 or erectArea_02 and ends on the other, then
        /// plays dieBeiZi and sets order_01 on DTEZ_Tidy's animator.
        /// </summary>
        FoldQuiltClothTaskInfo foldInfo;
        bool isOver;
        /// <summary>
        /// Both flags are rewritten on every begin, so only the current drag's starting area
        /// counts.
        /// </summary>
        bool isBegin01;
        bool isBegin02;
        Animator ani;
        public Fold_001(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            foldInfo = info;
            ani = foldInfo.DTEZ_Tidy.GetComponent<Animator>();
        }
        protected override void OnStart()
        {
            // Drag handlers go on prentObj's EventInterface; Fold_002 uses the same object, so
            // OnEnd clears them with nulls.
            SetDragQuilt(OnBeginHandler, OnDragHandler, OnEndHandler);
            foldInfo.pillowPos.gameObject.SetActive(false);
            foldInfo.quiltPoint_01.gameObject.SetActive(false);
            foldInfo.quiltPoint_02.gameObject.SetActive(false);
            foldInfo.quiltPoint_03.gameObject.SetActive(false);
            // Areas 03 and 04 are switched off so that only 01 and 02 can match during this step.
            foldInfo.erectArea_03.gameObject.SetActive(false);
            foldInfo.erectArea_04.gameObject.SetActive(false);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            foldInfo.checkGuideTouch.gameObject.SetActive(true);
            // The guide gets orderPoint01 and orderPoint02 and no callback; disabling its
            // GraphicRaycaster stops its canvas from taking pointer events, so drags reach the
            // quilt areas.
            foldInfo.checkGuideTouch.SetCheckHandler(foldInfo.orderPoint01, foldInfo.orderPoint02, null);
            foldInfo.checkGuideTouch.GetComponentInChildren<GraphicRaycaster>().enabled = false;
        }
        protected override void OnEnd()
        {
            SetDragQuilt(null, null, null);
            // Areas 01 and 02 are switched off and 03 and 04 on, ready for Fold_002; pillowPos is
            // shown again after OnStart hid it.
            foldInfo.erectArea_01.gameObject.SetActive(false);
            foldInfo.erectArea_02.gameObject.SetActive(false);
            foldInfo.erectArea_03.gameObject.SetActive(true);
            foldInfo.erectArea_04.gameObject.SetActive(true);
            foldInfo.pillowPos.gameObject.SetActive(true);//设置枕头放置点可见
        }
        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        private void SetDragQuilt(EventInterface.EventHandler begin, EventInterface.EventHandler drag, EventInterface.EventHandler end)
        {
            EventInterface eventInterface = foldInfo.prentObj.GetComponent<EventInterface>();
            eventInterface.SetDragHandler(begin, drag, end);
        }

        private void OnBeginHandler(GameObject obj, PointerEventData data, GameObject objInter)
        {
            // A begin with nothing under the pointer is ignored, leaving the flags and the guide
            // as they were.
            if (data.pointerEnter == null)
            {
                return;
            }
            // The guide is hidden on the first real drag and stays hidden even if that drag fails.
            foldInfo.checkGuideTouch.gameObject.SetActive(false);
            if (data.pointerEnter.gameObject.name == foldInfo.erectArea_01.name)
            {
                isBegin01 = true;
            }
            else
            {
                isBegin01 = false;
            }
            if (data.pointerEnter.gameObject.name == foldInfo.erectArea_02.name)
            {
                isBegin02 = true;
            }
            else
            {
                isBegin02 = false;
            }
        }

        /// <summary>
        /// The drag handler is empty; only where the drag begins and ends matters.
        /// </summary>
        private void OnDragHandler(GameObject obj, PointerEventData data, GameObject objInter)
        {
        }

        private void OnEndHandler(GameObject obj, PointerEventData data, GameObject objInter)
        {
            if (data.pointerEnter == null)
            {
                return;
            }
            // Example: a drag from erectArea_02 to erectArea_01 sets isBegin02 and ends on 01, so
            // the second clause passes; beginning and ending on the same area fails both clauses.
            if ((isBegin01 && data.pointerEnter.gameObject.name == foldInfo.erectArea_02.name) ||
                (isBegin02 && data.pointerEnter.gameObject.name == foldInfo.erectArea_01.name))
            {
                AudioClip audio = SoundName.CreateAudioClip(SoundName.dieBeiZi);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
                ani.SetBool("order_01", true);
                isOver = true;
            }
        }
    }

    class Fold_002 : ActionNode
    {
        /// <summary>
        /// Same drag rule as Fold_001, but between erectArea_03 and erectArea_04, setting order_02.
        /// </summary>
        FoldQuiltClothTaskInfo foldInfo;
        bool isOver;
        bool isBegin03;
        bool isBegin04;
        Animator ani;
        public Fold_002(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            foldInfo = info;
            ani = foldInfo.DTEZ_Tidy.GetComponent<Animator>();
        }
        protected override void OnStart()
        {
            SetDragQuilt(OnBeginHandler, OnDragHandler, OnEndHandler);
            foldInfo.pillowPos.gameObject.SetActive(false);
            foldInfo.quiltPoint_01.gameObject.SetActive(false);
            foldInfo.quiltPoint_02.gameObject.SetActive(false);
            foldInfo.quiltPoint_03.gameObject.SetActive(false);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            foldInfo.checkGuideTouch.gameObject.SetActive(true);
            // The guide is shown with orderPoint03 and orderPoint04 and no callback, with its
            // raycaster off so drags reach the areas.
            foldInfo.checkGuideTouch.SetCheckHandler(foldInfo.orderPoint03, foldInfo.orderPoint04, null);
            foldInfo.checkGuideTouch.GetComponentInChildren<GraphicRaycaster>().enabled = false;

        }
        protected override void OnEnd()
        {
            SetDragQuilt(null, null, null);
            // With 03 and 04 switched off here, and 01 and 02 switched off by Fold_001, no drag
            // area is left active.
            foldInfo.erectArea_03.gameObject.SetActive(false);
            foldInfo.erectArea_04.gameObject.SetActive(false);
            foldInfo.pillowPos.gameObject.SetActive(true);//设置枕头放置点可见
        }
        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        private void SetDragQuilt(EventInterface.EventHandler begin, EventInterface.EventHandler drag, EventInterface.EventHandler end)
        {
            EventInterface eventInterface = foldInfo.prentObj.GetComponent<EventInterface>();
            eventInterface.SetDragHandler(begin, drag, end);
        }

        private void OnBeginHandler(GameObject obj, PointerEventData data, GameObject objInter)
        {
            if (data.pointerEnter == null)
            {
                return;
            }
            foldInfo.checkGuideTouch.gameObject.SetActive(false);
            // Which of the two areas the drag began on is recorded fresh on every begin.
            if (data.pointerEnter.gameObject.name == foldInfo.erectArea_03.name)
           {
                isBegin03 = true;
            }
            else
            {
                isBegin03 = false;
            }
             
            if (data.pointerEnter.gameObject.name == foldInfo.erectArea_04.name)
            {
                isBegin04 = true;
            }
            else
            {
                isBegin04 = false;
            }
        }

        private void OnDragHandler(GameObject obj, PointerEventData data, GameObject objInter)
        {
        }

        private void OnEndHandler(GameObject obj, PointerEventData data, GameObject objInter)
        {
            if (data.pointerEnter == null)
            {
                return;
            }
            if ((isBegin03 && data.pointerEnter.gameObject.name == foldInfo.erectArea_04.name) ||
                (isBegin04 && data.pointerEnter.gameObject.name == foldInfo.erectArea_03.name))
            {
                ani.SetBool("order_02", true);
                // The sound is delayed 0.4 s by LeanTween while isOver is set at once, so the node
                // can end before the sound plays.
                LeanTween.delayedCall(0.4f, () =>
                {
                    AudioClip audio = SoundName.CreateAudioClip(SoundName.dieBeiZi);
                    AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
                });
                isOver = true;
            }
        }
    }
    class Fold_003 : ActionNode
    {
        /// <summary>
        /// Has no drag handlers; completion comes only through the checkGuideTouch callback.
        /// </summary>
        Animator ani;
        FoldQuiltClothTaskInfo foldInfo;
        bool isTrue;
        public Fold_003(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            foldInfo = info;
            ani = foldInfo.DTEZ_Tidy.GetComponent<Animator>();
        }
        protected override void OnStart()
        {
            foldInfo.checkGuideTouch.gameObject.SetActive(true);
            // orderPoint04 and orderPoint03 are passed in reverse of Fold_002's order, with
            // OnPoniterClick as the callback; the guide's raycaster is turned on so its canvas can
            // take the pointer.
            foldInfo.checkGuideTouch.SetCheckHandler(foldInfo.orderPoint04, foldInfo.orderPoint03, OnPoniterClick);
            foldInfo.checkGuideTouch.GetComponentInChildren<GraphicRaycaster>().enabled = true;
        }

        protected override void OnEnd()
        {
            // Hides the guide; its raycaster stays on until DragPillowToPos.OnStart turns it off.
            foldInfo.checkGuideTouch.gameObject.SetActive(false);
        }
        private void OnPoniterClick()
        {
            ani.SetBool("order_03", true);
            // As in Fold_002, the sound follows the animator change by 0.4 s.
            LeanTween.delayedCall(0.4f, () =>
            {
                AudioClip audio = SoundName.CreateAudioClip(SoundName.dieBeiZi);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
            });
            isTrue = true;
        }
        protected override BTreeState OnUpdate()
        {
            if (isTrue)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }
    class DragPillowToPos : ActionNode
    {
        /*判断是否放置枕头结束*/
        bool isOver;
        /// <summary>
        /// Lets the player drag the pillow onto pillowPos. Each drag start lifts and shrinks the
        /// pillow, a miss sends it back to a fixed pose, and a drop on pillowPos parents it to the
        /// folded quilt and ends the node. A guide appears after 4 s if no drag has begun.
        /// </summary>
        FoldQuiltClothTaskInfo foldInfo;
        Vector3 initial = new Vector3(5.517f, 0.595f, -6.516f);//枕头拖拽完毕后掉回初始位置
        Vector3 initialAnglen = new Vector3(-15.43f, 0, 0);//记录枕头抬起时的角度
        /// <summary>
        /// rotateOrZoon collects the tween nodes created by the drag handlers and is updated from
        /// OnUpdate every tick.
        /// </summary>
        ParallelAndNode rotateOrZoon;
        /// <summary>
        /// timer accumulates Time.deltaTime while isTimer is true; isTimer is cleared by the first
        /// drag start or when the guide is shown.
        /// </summary>
        float timer;
        bool isTimer=true;
        public DragPillowToPos(MyBehaviorTree behaviorTree, FoldQuiltClothTaskInfo info)
            : base(behaviorTree, null, null)
        {
            foldInfo = info;
            rotateOrZoon = new ParallelAndNode(bTree, string.Empty);
        }
        protected override void OnStart()
        {
            // The pillow and XiaoXiong go to layer 25 for the drag; the guide's raycaster, enabled
            // by Fold_003, is turned off so its canvas does not take the drag.
            foldInfo.pillowObj.layer = 25;
            GameObject.Find("XiaoXiong").layer = 25;
            foldInfo.checkGuideTouch.GetComponentInChildren<GraphicRaycaster>().enabled = false;
            OnSetDrag(OnP_BeginDrag, OnP_Drag, OnP_EndDrag);
        }
        private void OnSetDrag(EventInterface.EventHandler begin, EventInterface.EventHandler drag, EventInterface.EventHandler end)
        {
            EventInterface eventInterface = foldInfo.pillowObj.GetComponent<EventInterface>();
            eventInterface.SetDragHandler(begin, drag, end);
        }
        private void OnP_BeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            try
            {
                // Clearing isTimer stops the 4 s guide countdown; the guide is hidden if it was
                // already showing.
                isTimer = false;
                foldInfo.checkGuideTouch.gameObject.SetActive(false);
                Vector3 starAngles = foldInfo.pillowObj.transform.eulerAngles;
                // The lift adds 105 to the current x angle, e.g. 20 becomes 125, tweened over 0.2
                // together with a scale to (0.8, 0.7, 0.8).
                starAngles.x += 105;
                RotateAction rotate = new RotateAction(bTree, foldInfo.pillowObj.transform, foldInfo.pillowObj.transform.eulerAngles, starAngles, 0.2f);
                ScaleAction scale = new ScaleAction(bTree, foldInfo.pillowObj.transform, foldInfo.pillowObj.transform.localScale, new Vector3(0.8f, 0.7f, 0.8f), 0.2f);
                rotateOrZoon.AddNode(rotate);
                rotateOrZoon.AddNode(scale);
                // Renwu_Beizi and XiaoXiong sit on Default while the pillow is held and go back to
                // 25 after the drop.
                GameObject.Find("Renwu_Beizi").layer = (int)LayerInfo.Default;
                GameObject.Find("XiaoXiong").layer = (int)LayerInfo.Default;
            }
            catch
            {
                // An exception here is logged as a warning and the drag goes on.
                Debug.LogWarning("evvodor：叠被子任务枕头开始拖拽函数发出警告");
            }
        }

        private void OnP_Drag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            try
            {
                // Projecting the pillow to the screen gives its depth as z; the pointer's x and y
                // with that z map back to world space, so the pillow follows the pointer at a
                // fixed distance from the camera. Exceptions here are dropped without logging.
                Vector3 pos = Camera.main.WorldToScreenPoint(foldInfo.pillowObj.transform.position);
                Vector3 mPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, pos.z);
                Vector3 trgPos = Camera.main.ScreenToWorldPoint(mPosition);
                foldInfo.pillowObj.transform.position = trgPos;
            }
            catch
            {
            }
        }
        private void OnP_EndDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            try
            {
                // A drop counts only if the object under the pointer has pillowPos's name; a null
                // pointerEnter or any other object is a miss.
                if (data.pointerEnter == null || data.pointerEnter.gameObject.name != foldInfo.pillowPos.name)
                {
                    // A miss tweens the pillow back to initial over 0.1 and rotates and scales it
                    // to initialAnglen and Vector3.one over 0.2; the player can then drag again.
                    MoveAction back = new MoveAction(bTree, foldInfo.pillowObj.transform, new Vector3[] { foldInfo.pillowObj.transform.position, initial }, 0.1f, null, LeanTweenType.linear);
                    Vector3 endAngles = foldInfo.pillowObj.transform.eulerAngles;
                    endAngles.x += 105;
                    RotateAction rotate = new RotateAction(bTree, foldInfo.pillowObj.transform, foldInfo.pillowObj.transform.eulerAngles, initialAnglen, 0.2f);
                    ScaleAction scale = new ScaleAction(bTree, foldInfo.pillowObj.transform, foldInfo.pillowObj.transform.localScale, Vector3.one, 0.2f);
                    rotateOrZoon.AddNode(back);
                    rotateOrZoon.AddNode(rotate);
                    rotateOrZoon.AddNode(scale);
                }
                else
                {
                    // On success, pillowPos's world position is assigned as the pillow's
                    // localPosition, then the pillow is reparented under DTEZ_Tidy with its world
                    // pose kept, so the folded quilt carries it in the final move.
                    foldInfo.pillowObj.transform.localPosition = foldInfo.pillowPos.position;
                    foldInfo.pillowObj.transform.SetParent(foldInfo.DTEZ_Tidy, true);
                    isOver = true;
                    AudioClip audioClip = SoundName.CreateAudioClip(SoundName.fangZhenTou);
                    AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
                }

                // Both objects go back to layer 25 after either outcome; the ending of
                // CreateClothFoldQuiltInternalTask is what returns them to Default.
                GameObject.Find("Renwu_Beizi").layer = 25;
                GameObject.Find("XiaoXiong").layer = 25;
            }
            catch
            {
                Debug.LogWarning("evvodor：叠被子任务枕头结束拖拽函数发出警告");
            }
        }
        protected override BTreeState OnUpdate()
        {
            if (isTimer)
            {
                timer += Time.deltaTime;
                // At 60 frames per second the guide appears after about 240 frames without a drag;
                // it uses P01_pointer and P02_pointer and no callback, and shows only once.
                if (timer >= 4)
                {
                    timer = 0;
                    isTimer = false;
                    foldInfo.checkGuideTouch.gameObject.SetActive(true);
                    foldInfo.checkGuideTouch.SetCheckHandler(foldInfo.P01_pointer, foldInfo.P02_pointer, null);
                }
            }
            // rotateOrZoon is updated every tick before the isOver check, so the tweens added by
            // the handlers move forward while this node runs.
            rotateOrZoon.Update();
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        protected override void OnEnd()
        {
            // Clears the pillow's drag handlers so that later touches no longer move it.
            OnSetDrag(null, null, null);
        }
    }
    #endregion
}
