/*
 * Builds the behavior trees for the shoe-tidying scene. Each factory loads the scene prefab, then
 * runs an inner sequence made by one of three builders, and plays background music while the tree
 * runs. Each inner sequence chains camera cuts, timed waits, character moves and polling nodes. A
 * polling node keeps the sequence Running until a FinishingShoesDraw check returns false. The
 * builders share state through FinishingShoesDraw's static flags and singleton, and through the
 * FinishingShoesInfo passed in, whose camera, point and shoe arrays are indexed directly.
 */
using UnityEngine;

public class FinishingShoesTask : MonoBehaviour
{

    /// <summary>
    /// Static TaskMethod instance. Its Z_ helpers take the tree and a parent node, and every
    /// builder here uses them to add steps to that parent.
    /// </summary>
    static TaskMethod taskmethodSingle = TaskMethod.GetInstance();

    /// <summary>
    /// Builds, but does not run, the free-play sequence: a cut to good_Cameras[4], a 0.5 s wait,
    /// then a node that polls the background-shoes check with touch enabled. The caller drives the
    /// returned sequence through its Update.
    /// </summary>
    public static ParentNode FinishingShoesInternalTask(MyBehaviorTree bTree, FinishingShoesInfo finishingshoesinfo)
    {
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        taskmethodSingle.Z_ShotCut(bTree, sequence, () =>
          {
              // The cut resets the scene. DaTou is hidden and given Point[0]'s position and
              // rotation, DisorderedShoes is hidden and CreatShoes shown. good_Cameras needs an
              // index 4 and Point an index 0.
              CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[4].GetComponent<CameraViewInfo>();
              CameraViewInfo.SwitchSceneView(viewinfo);
              viewinfo.LoadCameraInfo(finishingshoesinfo.onlyCamera.transform);
              finishingshoesinfo.DaTou.SetActive(false);
              finishingshoesinfo.DaTou.transform.position = finishingshoesinfo.Point[0].transform.position;
              finishingshoesinfo.DaTou.transform.eulerAngles = finishingshoesinfo.Point[0].transform.eulerAngles;
              finishingshoesinfo.DisorderedShoes.gameObject.SetActive(false);
              finishingshoesinfo.CreatShoes.gameObject.SetActive(true);
          });
        // Only the 0.5 s delay matters here; the callback is empty.
        taskmethodSingle.Z_WaitTime(bTree, sequence, 0.5f, (action, args) =>
            {

            });
        // Checked on every update. It returns Success once GetBackGroundShoesSuccess() returns
        // false and Running while it returns true, so the sequence cannot pass this node until
        // that check gives false.
        ActionNode actionNode = new ActionNode(bTree, (action, args) =>
        {
            if (FinishingShoesDraw.instance.GetBackGroundShoesSuccess() == false)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNode.SetStartHandler((action, args) =>
        {
            // Touch is opened to InteractLayerMask only when polling begins. Before that, the
            // NullMask set by the factory is left in place through the cut and the wait.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        }, null);
        actionNode.SetEndHandler((action, args) =>
       {
           // Cleanup when polling ends: clears MoveShoesInBackGround, resets the shoe index on the
           // draw singleton, then disables FinishingShoesDraw on the first two children of each
           // ShoesAll entry. Each entry is expected to have at least two children carrying that
           // component.
           FinishingShoesDraw.MoveShoesInBackGround = false;
           FinishingShoesDraw.instance.ResetShoesIndex();
           for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
           {
               finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = false;
               finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = false;
           }
       }, null);

        sequence.AddNode(actionNode);
        return sequence;
    }

    /// <summary>
    /// Standalone factory. It switches to CameraA and sets NullMask right away, at call time rather
    /// than when the tree starts. It then returns a tree whose root sequence first loads the prefab
    /// and then runs FinishingShoesInternalTask.
    /// </summary>
    public static MyBehaviorTree CreatFinishingShoesTask()
    {
        // GameObject.Find looks up an active object by the hierarchy path CameraAll/CameraA.
        CameraViewInfo viewinfo = GameObject.Find("CameraAll/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(viewinfo);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);

        SequenceNode root = new SequenceNode(bTree, string.Empty);
        // No update delegate is given, so this step's work is all in its start handler.
        ActionNode actionAdd = new ActionNode(bTree, null, null);
        actionAdd.SetStartHandler((ActionNode node, object args) =>
        {
            string gameobjectName = "FinishingShoesTaskInfo";
            string path = "Task/" + "FinishingShoes" + "/" + gameobjectName;
            GameObject pathInst = null;
            // pathInst is assigned inside the callback, so renaming it afterwards depends on
            // LoadAssetSync calling the callback before it returns. The one-slot Type array holds
            // a single null entry.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], resObjArr =>
            {
                GameObject pathObj = resObjArr[0] as GameObject;
                pathInst = Object.Instantiate(pathObj);
            });
            pathInst.name = gameobjectName;
        }, null);

        root.AddNode(actionAdd);

        // Wrapper node: on each update it casts args to ParentNode and returns that subtree's
        // Update result. The inner sequence's state therefore becomes this node's state.
        ActionNode actionNode = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            ParentNode parentNode = args as ParentNode;
            return parentNode.Update();
        }, null);

        actionNode.SetStartHandler((ActionNode node, object args) =>
         {
             // The subtree is built in the start handler rather than up front. This defers reading
             // FinishingShoesInfo.instance until this node starts, after the load step added
             // before it in the root sequence.
             ParentNode _taskPolice = FinishingShoesInternalTask(bTree, FinishingShoesInfo.instance);
             node.actionArgs = _taskPolice;
         }, null);
        root.AddNode(actionNode);

        bTree.SetRootNode(root);

        // The music starts with the tree, and the complete handler stops it whatever the final
        // state.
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
    /// Story variant. It has the same reset, 0.5 s wait and background polling as
    /// FinishingShoesInternalTask, then a cut to good_Cameras[5], a second polling phase on
    /// GetShoesInCabinetSuccess, and a 2 s hold. Its setup is added with Z_AddToNode instead of
    /// Z_ShotCut.
    /// </summary>
    public static ParentNode FinishingShoesInternalStory01Task(MyBehaviorTree bTree, FinishingShoesInfo finishingshoesinfo)
    {
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        taskmethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[4].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewinfo);
            viewinfo.LoadCameraInfo(finishingshoesinfo.onlyCamera.transform);
            finishingshoesinfo.DaTou.SetActive(false);
            finishingshoesinfo.DaTou.transform.position = finishingshoesinfo.Point[0].transform.position;
            finishingshoesinfo.DaTou.transform.eulerAngles = finishingshoesinfo.Point[0].transform.eulerAngles;
            finishingshoesinfo.DisorderedShoes.gameObject.SetActive(false);
            finishingshoesinfo.CreatShoes.gameObject.SetActive(true);

        });
        taskmethodSingle.Z_WaitTime(bTree, sequence, 0.5f, (action, args) =>
        {

        });
        ActionNode actionNode = new ActionNode(bTree, (action, args) =>
        {
            if (FinishingShoesDraw.instance.GetBackGroundShoesSuccess() == false)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNode.SetStartHandler((action, args) =>
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        }, null);
        actionNode.SetEndHandler((action, args) =>
       {
           FinishingShoesDraw.MoveShoesInBackGround = false;
           FinishingShoesDraw.instance.ResetShoesIndex();
           for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
           {
               finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = false;
               finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = false;
           }
       }, null);

        sequence.AddNode(actionNode);

        // Shows DaTou again and sets MoveShoesInCabinet. It also re-enables the FinishingShoesDraw
        // components that the previous end handler turned off; that end handler must run before
        // this cut.
        taskmethodSingle.Z_ShotCut(bTree, sequence, () =>
          {
              CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[5].GetComponent<CameraViewInfo>();
              CameraViewInfo.SwitchSceneView(viewinfo);
              viewinfo.LoadCameraInfo(finishingshoesinfo.onlyCamera.transform);
              finishingshoesinfo.DaTou.SetActive(true);

              FinishingShoesDraw.MoveShoesInCabinet = true;
              for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
              {
                  finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = true;
                  finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = true;
              }
          });

        // Same polling rule as the background step: Success once GetShoesInCabinetSuccess()
        // returns false, Running otherwise.
        ActionNode actionNode01 = new ActionNode(bTree, (action, args) =>
        {
            if (FinishingShoesDraw.instance.GetShoesInCabinetSuccess() == false)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNode01.SetStartHandler((action, args) =>
        {
            // ClearUpLayerMask replaces InteractLayerMask for the cabinet phase.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
        }, null);
        // Only the components are disabled here; MoveShoesInCabinet is not reset by anything in
        // this class.
        actionNode01.SetEndHandler((action, args) =>
       {
           for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
           {
               finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = false;
               finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = false;
           }
       }, null);

        sequence.AddNode(actionNode01);
        // A 2 s hold after the cabinet phase before the sequence completes.
        taskmethodSingle.Z_WaitTime(bTree, sequence, 2.0f);
        return sequence;

    }

    // 2号剧情点 , shoes on foots
    public static ParentNode FinishingShoesInternalStory02Task(MyBehaviorTree bTree, FinishingShoesInfo finishingshoesinfo)
    {
        // Longest variant. The dog moves in while dog_shoe is hidden and a bark plays. DaTou then
        // walks in, and the background and cabinet phases of Story01 repeat. Next the camera moves
        // while XiaoTouBaBa and WeiQunMaMa walk in one after the other. A final polling phase on
        // GetShoesOnFootsSuccess ends with 7 s of waits.
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        taskmethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            // The switch to good_Cameras[3] is done without LoadCameraInfo, unlike the later cuts.
            // Dog and DisorderedShoes are activated here so they are visible when the move starts.
            CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[3].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewinfo);
            finishingshoesinfo.Dog.gameObject.SetActive(true);
            finishingshoesinfo.DisorderedShoes.gameObject.SetActive(true);
           

        });

        // Runs the dog's move along path_Dog alongside a 1.4 s timer. The bark, the hidden
        // dog_shoe and Point[3] are timed from the start of the move rather than its end.
        ParallelAndNode dog_node = new ParallelAndNode(bTree, string.Empty);

        // The waypoints come from path_Dog and 1f is passed as the final argument. The dog's
        // animation switches to A_Run on start and B_Idle on end.
        MoveForwardAction XiaoGouRunRight = new MoveForwardAction(bTree, finishingshoesinfo.Dog.transform, finishingshoesinfo.path_Dog.GetMoveArr(), 1f);
        XiaoGouRunRight.SetStartHandler((action, args) => { finishingshoesinfo.dogAni.Play(DogAnim.A_Run); });
        XiaoGouRunRight.SetEndHandler((action, args) => { finishingshoesinfo.dogAni.Play(DogAnim.B_Idle); });

        dog_node.AddNode(XiaoGouRunRight);
        taskmethodSingle.Z_WaitTime(bTree, dog_node, 1.4f, (action, arg) =>
        {
            finishingshoesinfo.dog_shoe.gameObject.SetActive(false);
            taskmethodSingle.Z_AudioSourcePlay(SoundName.pet_dogwangwang);
            //音效“汪汪汪”

            finishingshoesinfo.Point[3].gameObject.SetActive(true);
        });

        sequence.AddNode(dog_node);

        // A 1 s pause after the parallel node completes, before DaTou starts moving.
        taskmethodSingle.Z_WaitTime(bTree, sequence, 1.0f);

        // DaTou follows path_Datou, playing XingZou while moving and DaiJiZhaYan once the path
        // ends.
        MoveForwardAction xxx = new MoveForwardAction(bTree, finishingshoesinfo.DaTou.transform, finishingshoesinfo.path_Datou.GetMoveArr(), 1f);
        xxx.SetStartHandler((action, args) =>
        {
            finishingshoesinfo.datouAni.Play(DaTouErZiAnim.XingZou);
        });
        xxx.SetEndHandler((action, args) =>
        {
            finishingshoesinfo.datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        sequence.AddNode(xxx);


        taskmethodSingle.Z_WaitTime(bTree, sequence, 3.0f);


        // From this cut through actionNode01, the steps repeat Story01 one for one: reset,
        // background polling, cabinet cut and cabinet polling. A change to one copy usually needs
        // the same change in the other and in FinishingShoesInternalTask.
        taskmethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[4].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewinfo);
            viewinfo.LoadCameraInfo(finishingshoesinfo.onlyCamera.transform);
            finishingshoesinfo.DaTou.SetActive(false);
            finishingshoesinfo.DaTou.transform.position = finishingshoesinfo.Point[0].transform.position;
            finishingshoesinfo.DaTou.transform.eulerAngles = finishingshoesinfo.Point[0].transform.eulerAngles;
            finishingshoesinfo.DisorderedShoes.gameObject.SetActive(false);
            finishingshoesinfo.CreatShoes.gameObject.SetActive(true);
        });
        taskmethodSingle.Z_WaitTime(bTree, sequence, 0.5f, (action, args) =>
        {

        });
        ActionNode actionNode = new ActionNode(bTree, (action, args) =>
        {
            if (FinishingShoesDraw.instance.GetBackGroundShoesSuccess() == false)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNode.SetStartHandler((action, args) =>
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        }, null);
        actionNode.SetEndHandler((action, args) =>
       {
           FinishingShoesDraw.MoveShoesInBackGround = false;
           FinishingShoesDraw.instance.ResetShoesIndex();
           for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
           {
               finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = false;
               finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = false;
           }
       }, null);

        sequence.AddNode(actionNode);



        taskmethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[5].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewinfo);
            viewinfo.LoadCameraInfo(finishingshoesinfo.onlyCamera.transform);
            finishingshoesinfo.DaTou.SetActive(true);

            FinishingShoesDraw.MoveShoesInCabinet = true;
            for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
            {
                finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = true;
                finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = true;
            }
        });

        ActionNode actionNode01 = new ActionNode(bTree, (action, args) =>
        {
            if (FinishingShoesDraw.instance.GetShoesInCabinetSuccess() == false)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNode01.SetStartHandler((action, args) =>
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
        }, null);
        actionNode01.SetEndHandler((action, args) =>
       {
           for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
           {
               finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = false;
               finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = false;
           }
       }, null);

        sequence.AddNode(actionNode01);


        // Moves Camera.main's transform between the views of good_Cameras[5] and good_Cameras[6]
        // at CameraSpeed. XiaoTouBaBa and WeiQunMaMa are activated when the move starts, so they
        // exist for the walks added after it.
        MoveCameraAction move = new MoveCameraAction(bTree, Camera.main.transform, finishingshoesinfo.good_Cameras[5].GetComponent<Camera>(), finishingshoesinfo.good_Cameras[6].GetComponent<Camera>(), finishingshoesinfo.CameraSpeed);

        move.SetStartHandler((action, args) =>
        {
            finishingshoesinfo.XiaoTouBaBa.SetActive(true);
            finishingshoesinfo.WeiQunMaMa.SetActive(true);
        });

        sequence.AddNode(move);


        // XiaoTouBaBa walks path_XiatoTouBaBa. Because both moves are added to the sequence,
        // WeiQunMaMa starts only after this path ends.
        MoveForwardAction xiaotoubaba1 = new MoveForwardAction(bTree, finishingshoesinfo.XiaoTouBaBa.transform, finishingshoesinfo.path_XiatoTouBaBa.GetMoveArr(), 1f);
        xiaotoubaba1.SetStartHandler((action, args) => { finishingshoesinfo.xiaotoubabaAni.Play(XiaoTouBaBaAnim.XingZou); });
        xiaotoubaba1.SetEndHandler((action, args) => { finishingshoesinfo.xiaotoubabaAni.Play(XiaoTouBaBaAnim.DaiJiZhaYan); });

        sequence.AddNode(xiaotoubaba1);
        // weiqunmamaAni is driven with XiaoTouBaBaAnim values, the same XingZou and DaiJiZhaYan
        // pair used for XiaoTouBaBa.
        MoveForwardAction weiqunmama = new MoveForwardAction(bTree, finishingshoesinfo.WeiQunMaMa.transform, finishingshoesinfo.path_WeiQunMaMa.GetMoveArr(), 1f);
        weiqunmama.SetStartHandler((action, args) => { finishingshoesinfo.weiqunmamaAni.Play(XiaoTouBaBaAnim.XingZou); });
        weiqunmama.SetEndHandler((action, args) => { finishingshoesinfo.weiqunmamaAni.Play(XiaoTouBaBaAnim.DaiJiZhaYan); });

        sequence.AddNode(weiqunmama);


        // A direct WaitTimeAction, used instead of Z_WaitTime, so it can play Sikao on datouAni
        // for 2 s and return it to DaiJiZhaYan. A plain 2 s wait follows.
        WaitTimeAction wait = new WaitTimeAction(bTree, 2f);
        wait.SetStartHandler((action, args) => { finishingshoesinfo.datouAni.Play(DaTouErZiAnim.Sikao); });
        wait.SetEndHandler((action, args) => { finishingshoesinfo.datouAni.Play(DaTouErZiAnim.DaiJiZhaYan); });

        sequence.AddNode(wait);
        taskmethodSingle.Z_WaitTime(bTree, sequence, 2.0f);



        // Final cut to good_Cameras[7]. It hides all three characters, shows Footsgameobject, sets
        // ChoseFoots and re-enables every draw component for the feet phase.
        taskmethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo viewinfo = finishingshoesinfo.good_Cameras[7].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewinfo);
            viewinfo.LoadCameraInfo(finishingshoesinfo.onlyCamera.transform);
            finishingshoesinfo.DaTou.SetActive(false);
            finishingshoesinfo.XiaoTouBaBa.SetActive(false);
            finishingshoesinfo.WeiQunMaMa.SetActive(false);
            finishingshoesinfo.Footsgameobject.gameObject.SetActive(true);

            FinishingShoesDraw.ChoseFoots = true;
            for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
            {
                finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = true;
                finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = true;
            }
        });

        // Polls GetShoesOnFootsSuccess() with the same rule: Success once it returns false.
        ActionNode actionNode02 = new ActionNode(bTree, (action, args) =>
        {
            if (FinishingShoesDraw.instance.GetShoesOnFootsSuccess() == false)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNode02.SetStartHandler((action, args) =>
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
            // MoveFoots is called once, when polling begins, right after the mask switches to
            // ClearUpLayerMask.
            FinishingShoesDraw.instance.MoveFoots();
        }, null);
        actionNode02.SetEndHandler((action, args) =>
       {
           for (int i = 0; i < finishingshoesinfo.ShoesAll.Length; i++)
           {
               finishingshoesinfo.ShoesAll[i].GetChild(0).GetComponent<FinishingShoesDraw>().enabled = false;
               finishingshoesinfo.ShoesAll[i].GetChild(1).GetComponent<FinishingShoesDraw>().enabled = false;
           }
       }, null);

        sequence.AddNode(actionNode02);

        // A 3 s wait and a 4 s wait, 7 s in total, follow the last interaction before the sequence
        // ends.
        taskmethodSingle.Z_WaitTime(bTree, sequence, 3.0f, (action, args) =>
        {
        });

        taskmethodSingle.Z_WaitTime(bTree, sequence, 4f);

        return sequence;
    }

    /// <summary>
    /// Builds the tree in the same way as CreatFinishingShoesTask. The difference is which inner
    /// sequence the wrapper runs, chosen from storyID when the node starts.
    /// </summary>
    public static MyBehaviorTree CreatFinishingShoesStoryTask(string storyID = null)
    {
        CameraViewInfo viewinfo = GameObject.Find("CameraAll/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(viewinfo);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);

        SequenceNode root = new SequenceNode(bTree, string.Empty);
        ActionNode actionAdd = new ActionNode(bTree, null, null);
        actionAdd.SetStartHandler((ActionNode node, object args) =>
        {
            string gameobjectName = "FinishingShoesTaskInfo";
            string path = "Task/" + "FinishingShoes" + "/" + gameobjectName;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], resObjArr =>
            {
                GameObject pathObj = resObjArr[0] as GameObject;
                pathInst = Object.Instantiate(pathObj);
            });
            pathInst.name = gameobjectName;
        }, null);

        root.AddNode(actionAdd);

        ActionNode actionNode = new ActionNode(bTree, (ActionNode node, object args) =>
        {
            ParentNode parentNode = args as ParentNode;
            return parentNode.Update();
        }, null);

        actionNode.SetStartHandler((ActionNode node, object args) =>
        {
            // A null storyID selects Story01 and exactly "08000012" selects Story02. Any other
            // non-null ID leaves actionArgs unassigned by this handler.
            if (storyID != null)
            {
                if (storyID == "08000012")
                {
                    ParentNode _taskPolice = FinishingShoesInternalStory02Task(bTree, FinishingShoesInfo.instance);
                    node.actionArgs = _taskPolice;
                }

            }
            else
            {
                ParentNode _taskPolice = FinishingShoesInternalStory01Task(bTree, FinishingShoesInfo.instance);
                node.actionArgs = _taskPolice;
            }

        }, null);
        root.AddNode(actionNode);

        bTree.SetRootNode(root);

        // As in the standalone factory, the music plays from tree start until the complete handler
        // stops it.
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
}
