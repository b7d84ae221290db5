/*
 * Builds behavior trees for a scripted scene made of camera cuts, three timelines, timed waits
 * with voice lines, and a drag step where the player drops two stools on targets. Each public
 * builder sets the opening view right away and returns a tree whose root sequence first
 * instantiates the scene prefab. That prefab's Awake fills PaGaoTaskInfo.Instance, and only after
 * that is the internal sequence built from the instance and run. The story builder can pick a
 * short variant that starts at the drag step. MoveStool handles the drags, and a parallel hint
 * node reads its istouch and isSuccess flags.
 */
using UnityEngine;
using System;
public class PaGaoTask : MonoBehaviour {
    /// <summary>
    /// Shared helper instance that supplies the wait, cut, speech and audio steps for both internal
    /// sequence builders.
    /// </summary>
    private static TaskMethod taskMethod = TaskMethod.GetInstance();
    /// <summary>
    /// Builds the full scripted sequence from the scene references in PaGaoTaskInfo. Steps go onto
    /// rootnode either through AddNode or by passing rootnode to the taskMethod helpers, so the
    /// order of the calls below is the play order. GameObject.Find calls inside lambdas run when
    /// their step runs, but Finds in constructor arguments run now, while the tree is built.
    /// </summary>
    public static ParentNode CreatePaGaoTaskInternalTask(MyBehaviorTree bTree, PaGaoTaskInfo PaGaoTaskInfo) {
        SequenceNode rootnode = new SequenceNode(bTree);
        // Succeeds once the first director reports Paused at time zero. While it plays, or if the
        // field is null, the node keeps returning Running.
        ActionNode TimeLine_01 = new ActionNode(bTree, (ActionNode action, object args) => {
            if (PaGaoTaskInfo.TimeLine_01 != null && PaGaoTaskInfo.TimeLine_01.state == UnityEngine.Playables.PlayState.Paused &&
                PaGaoTaskInfo.TimeLine_01.time == 0)
                return BTreeState.Success;
            return BTreeState.Running;
        });
        // On completion this hides the timeline camera and copies only the position and rotation
        // of the CameraB1 object onto the main camera. No other camera settings are copied.
        TimeLine_01.SetEndHandler((ActionNode action, object args) => {
            PaGaoTaskInfo.TimeLine_Camera.gameObject.SetActive(false);
            Camera.main.transform.position = GameObject.Find("Camera/CameraB1").transform.position;
            Camera.main.transform.eulerAngles = GameObject.Find("Camera/CameraB1").transform.eulerAngles;
        });
        rootnode.AddNode(TimeLine_01);


        // Z_WaitTime gets a duration in seconds and an optional callback. Here the callback shows
        // the CameraB1 group and applies the CameraB1 view.
        taskMethod.Z_WaitTime(bTree, rootnode, 0.1f, (ActionNode action, object args) => {
            PaGaoTaskInfo.CameraB1.gameObject.SetActive(true);
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraB1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
        });
        // Glides the first child of CameraB1 to the position of child 1 of its second child over
        // one second. The plain wait that follows adds one more second with no action.
        taskMethod.Z_WaitTime(bTree, rootnode, 1.0f, (ActionNode action, object args) => {
            LeanTween.move(PaGaoTaskInfo.CameraB1.GetChild(0).gameObject,
                PaGaoTaskInfo.CameraB1.GetChild(1).GetChild(1).transform, 1.0f);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 1.0f);

        // Swaps from the CameraB1 group back to the timeline camera and enables the second
        // timeline's object, which the next node polls.
        taskMethod.Z_WaitTime(bTree, rootnode, 0.1f, (ActionNode action, object args) => {
            PaGaoTaskInfo.TimeLine_01.gameObject.SetActive(false);
            PaGaoTaskInfo.CameraB1.gameObject.SetActive(false);
            PaGaoTaskInfo.TimeLine_Camera.gameObject.SetActive(true);
            PaGaoTaskInfo.TimeLine_02.gameObject.SetActive(true);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 1.0f);

        // Same completion test as the first timeline, applied to TimeLine_02.
        ActionNode TimeLine_02 = new ActionNode(bTree, (ActionNode action, object args) => {
            if (PaGaoTaskInfo.TimeLine_02 != null && PaGaoTaskInfo.TimeLine_02.state == UnityEngine.Playables.PlayState.Paused &&
                PaGaoTaskInfo.TimeLine_02.time == 0)
                return BTreeState.Success;
            return BTreeState.Running;
        });
        // The view changes to CameraC2 before the timeline camera is hidden.
        TimeLine_02.SetEndHandler((ActionNode action, object args) => {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraC2").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.TimeLine_Camera.gameObject.SetActive(false);
        });
        rootnode.AddNode(TimeLine_02);
        // Moves the main camera toward the CameraC3 camera over one second. The Find for CameraC3
        // runs while this builder runs, so that object must already exist with a Camera component,
        // or GetComponent yields null.
        MoveCameraAction moveAction = new MoveCameraAction(bTree, Camera.main.transform, Camera.main,
            GameObject.Find("Camera/CameraC3").GetComponent<Camera>(), 1.0f);
        moveAction.SetEndHandler((ActionNode action, object args) => {
        });
        rootnode.AddNode(moveAction);
        taskMethod.Z_WaitTime(bTree, rootnode, 2);

        // Cuts to CameraD1 and shows its group. The code below uses the group's child 0 for the
        // animator that voice lines play on, child 1 for the draggable stools, child 2 for the
        // hint objects and child 3 as the parent for placed stools.
        taskMethod.Z_ShotCut(bTree, rootnode, () => {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraD1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.TimeLine_02.gameObject.SetActive(false);
            PaGaoTaskInfo.CameraD1.gameObject.SetActive(true);
        });



        // Runs the drag step and the hint animation side by side. Both children return Success on
        // the same moveStool.isSuccess flag, so they finish on one condition.
        ParallelAndNode parralNode = new ParallelAndNode(bTree);
        // Idle time in seconds, shared with tippanim through the closure. It is reset to zero on
        // every frame in which a drag is in progress.
        float timer = 0;
        MoveStool moveStool = new MoveStool(bTree, PaGaoTaskInfo);
        // Before the drag step starts, puts each stool on the interact layer and plays the third
        // voice line on the CameraD1 animator. MoveStool.OnStart repeats the layer change.
        moveStool.SetStartHandler((ActionNode action, object args) => {
            for (int i = 0; i < PaGaoTaskInfo.CameraD1.GetChild(1).childCount; i++) {
                PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(i).gameObject.layer = LayerInfo.InteractLayer;
            }
            taskMethod.SetSpeakAndAudioSource(SoundName.taskpagaosound_juqing03, PaGaoTaskInfo.CameraD1.GetChild(0).GetComponent<Animator>());
        });
        // Plays the fourth voice line when the drag step ends.
        moveStool.SetEndHandler((ActionNode action, object args) => {
            taskMethod.SetSpeakAndAudioSource(SoundName.taskpagaosound_juqing04, PaGaoTaskInfo.CameraD1.GetChild(0).GetComponent<Animator>());
        });
        parralNode.AddNode(moveStool);

        // Hint loop that sums Time.deltaTime. After 3 s with no drag in progress, every stool
        // plays bandeng@huxi with root motion off; the timer is not reset there, so the Play call
        // repeats each frame until a drag starts. A drag switches the stools back to Nomal with
        // root motion on and zeroes the timer. Example: after 2.9 s idle, a 0.1 s frame makes the
        // timer 3.0 and the hint starts.
        ActionNode tippanim = new ActionNode(bTree, (ActionNode action, object args) => {
            timer += Time.deltaTime;
            if (moveStool.istouch == false && timer >= 3f) {
                for (int j = 0; j < PaGaoTaskInfo.CameraD1.GetChild(1).childCount; j++) {
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().Play("bandeng@huxi");
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().applyRootMotion = false;
                }
            }
            if (moveStool.istouch == true) {
                for (int j = 0; j < PaGaoTaskInfo.CameraD1.GetChild(1).childCount; j++) {
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().Play("Nomal");
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().applyRootMotion = true;
                }
                timer = 0;
            }
            if (moveStool.isSuccess)
                return BTreeState.Success;
            return BTreeState.Running;
        });
        parralNode.AddNode(tippanim);
        rootnode.AddNode(parralNode);


        // Waits 3.5 s after the second stool lands before cutting away.
        taskMethod.Z_WaitTime(bTree, rootnode, 3.5f);



        // Cuts to CameraD2 and brings back the timeline camera together with the third timeline,
        // which the next node polls.
        taskMethod.Z_ShotCut(bTree, rootnode, delegate () {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraD2").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.TimeLine_Camera.gameObject.SetActive(true);
            PaGaoTaskInfo.CameraD1.gameObject.SetActive(false);
            PaGaoTaskInfo.TimeLine_03.gameObject.SetActive(true);
        });

        ActionNode TimeLine_03 = new ActionNode(bTree, (ActionNode action, object args) => {
            if (PaGaoTaskInfo.TimeLine_03 != null && PaGaoTaskInfo.TimeLine_03.state == UnityEngine.Playables.PlayState.Paused &&
                PaGaoTaskInfo.TimeLine_03.time == 0)
                return BTreeState.Success;
            return BTreeState.Running;
        });
        rootnode.AddNode(TimeLine_03);


        // After the third timeline ends, cuts to CameraE0 and hides the timeline objects.
        taskMethod.Z_ShotCut(bTree, rootnode, () => {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraE0").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.TimeLine_Camera.gameObject.SetActive(false);
            PaGaoTaskInfo.TimeLine_03.gameObject.SetActive(false);
            PaGaoTaskInfo.CameraE0.gameObject.SetActive(true);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 0.5f, (ActionNode action, object args) => {
            taskMethod.SetSpeakAndAudioSource(SoundName.taskpagaosound_juqing08, PaGaoTaskInfo.CameraE0.GetChild(0).GetComponent<Animator>());
        });
        // At the CameraE1 view, shows child 1 of the CameraE0 group. The next step tweens it to
        // child 1 of the group's child 2 over one second.
        taskMethod.Z_WaitTime(bTree, rootnode, 5f, (ActionNode action, object args) => {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraE1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.CameraE0.GetChild(1).gameObject.SetActive(true);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 1f, (ActionNode action, object args) => {
            LeanTween.move(PaGaoTaskInfo.CameraE0.GetChild(1).gameObject,
            PaGaoTaskInfo.CameraE0.GetChild(2).GetChild(1), 1);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 1f);
        // Cuts to CameraE2, whose child 0 animator carries the ninth voice line.
        taskMethod.Z_ShotCut(bTree, rootnode, () => {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraE2").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.CameraE0.gameObject.SetActive(false);
            PaGaoTaskInfo.CameraE2.gameObject.SetActive(true);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 1f, (ActionNode action, object args) => {
            taskMethod.SetSpeakAndAudioSource(SoundName.taskpagaosound_juqing09, PaGaoTaskInfo.CameraE2.GetChild(0).GetComponent<Animator>());
        });
        // Plays the tenth sound as plain audio rather than on an animator. The final 13 s wait
        // holds the scene before the sequence can end.
        taskMethod.Z_WaitTime(bTree, rootnode, 4f, (ActionNode action, object args) => {
            taskMethod.Z_AudioSourcePlay(SoundName.taskpagaosound_juqing10);
        });
        taskMethod.Z_WaitTime(bTree, rootnode, 13);
        return rootnode;
    }
    /// <summary>
    /// Entry point for the full task. It sets the CameraA1 view and the NullMask touch mask
    /// immediately, then returns a tree whose root sequence instantiates the scene prefab and then
    /// runs the internal sequence.
    /// </summary>
    public static MyBehaviorTree CreatePaGaoTaskTask() {
        CameraViewInfo camerainfo = GameObject.Find("Camera/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(camerainfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode root = new SequenceNode(bTree);
        // Built without an update delegate; all of its work is in the start handler.
        ActionNode InstPanGao = new ActionNode(bTree, null);
        InstPanGao.SetStartHandler((ActionNode node, object args) => {
            string obj = "PaGaoTaskInfo";
            string about = "Task/PaGaoTask/";
            string asset = about + obj;
            GameObject pathInst = null;
            // Loads the prefab through the resource manager by path. pathInst is assigned inside
            // the callback, so the naming line after it needs the callback to have run before
            // LoadAssetSync returns; otherwise pathInst is still null and the assignment throws.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] { asset }, new Type[1], delegate (UnityEngine.Object[] resObjArr) {
                GameObject gameObject = resObjArr[0] as GameObject;
                pathInst = UnityEngine.Object.Instantiate(gameObject);
            });
            pathInst.name = obj;
        });
        root.AddNode(InstPanGao);
        // Forwards each tick to the internal sequence that the start handler stores in actionArgs,
        // cast back here from args, and returns that sequence's state. This node therefore ends
        // when that sequence does.
        ActionNode CreateTask = new ActionNode(bTree, (ActionNode node, object args) => {
            ParentNode internalRoot = args as ParentNode;
            return internalRoot.Update();
        });
        // The sequence is built at node start, not when the tree is made, because
        // PaGaoTaskInfo.Instance is set only by the Awake of the prefab instantiated in the
        // previous step.
        CreateTask.SetStartHandler((ActionNode node, object args) => {
            ParentNode internalRoot = CreatePaGaoTaskInternalTask(bTree, PaGaoTaskInfo.Instance);
            node.actionArgs = internalRoot;
        });
        root.AddNode(CreateTask);
        bTree.SetRootNode(root);
        // Background music starts with the tree, and the complete handler stops it whatever the
        // final state.
        bTree.AddStartHandler((MyBehaviorTree tree) => {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }
    /// <summary>
    /// Story entry point. With a null storyID it builds the same tree as CreatePaGaoTaskTask. Any
    /// non-null ID also switches the opening view on to CameraD1. Only the exact ID compared below
    /// selects the short internal sequence, and any other ID still runs the full one.
    /// </summary>
    public static MyBehaviorTree CreatePaGaoTaskStroyTask(string storyID = null) {
        CameraViewInfo camerainfo = GameObject.Find("Camera/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(camerainfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        if (storyID != null) {
            CameraViewInfo camerainfo2 = GameObject.Find("Camera/CameraD1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo2);
        }
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode root = new SequenceNode(bTree);
        ActionNode InstPanGao = new ActionNode(bTree, null);
        InstPanGao.SetStartHandler((ActionNode node, object args) => {
            string obj = "PaGaoTaskInfo";
            string about = "Task/PaGaoTask/";
            string asset = about + obj;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] { asset }, new Type[1], delegate (UnityEngine.Object[] resObjArr) {
                GameObject gameObject = resObjArr[0] as GameObject;
                pathInst = UnityEngine.Object.Instantiate(gameObject);
            });
            pathInst.name = obj;
        });
        root.AddNode(InstPanGao);
        ActionNode CreateTask = new ActionNode(bTree, (ActionNode node, object args) => {
            ParentNode internalRoot = args as ParentNode;
            return internalRoot.Update();
        });
        CreateTask.SetStartHandler((ActionNode node, object args) => {
            // The choice is made when the start handler runs, using the storyID captured by the
            // closure.
            if (storyID == "08000029") {

                ParentNode internalRoot = CreatePaGaoTaskInternalStoryTask(bTree, PaGaoTaskInfo.Instance);
                node.actionArgs = internalRoot;

            } else {
                ParentNode internalRoot = CreatePaGaoTaskInternalTask(bTree, PaGaoTaskInfo.Instance);
                node.actionArgs = internalRoot;
            }
        });
        root.AddNode(CreateTask);
        bTree.SetRootNode(root);
        bTree.AddStartHandler((MyBehaviorTree tree) => {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }
    /// <summary>
    /// Short variant that starts at the drag step. One step cuts to CameraD1 and hides the first
    /// two timelines and the timeline camera, then the same drag and hint pair runs, followed by a
    /// 4.5 s wait.
    /// </summary>
    public static ParentNode CreatePaGaoTaskInternalStoryTask(MyBehaviorTree bTree, PaGaoTaskInfo PaGaoTaskInfo) {
        SequenceNode rootnode = new SequenceNode(bTree);

        // Z_AddToNode gets rootnode and a callback. Here the callback sets up the CameraD1 scene
        // without playing any timeline.
        taskMethod.Z_AddToNode(bTree, rootnode, (ActionNode node, object args) => {
            CameraViewInfo camerainfo = GameObject.Find("Camera/CameraD1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camerainfo);
            PaGaoTaskInfo.TimeLine_02.gameObject.SetActive(false);
            PaGaoTaskInfo.TimeLine_01.gameObject.SetActive(false);
            PaGaoTaskInfo.TimeLine_Camera.gameObject.SetActive(false);
            PaGaoTaskInfo.CameraD1.gameObject.SetActive(true);
        });


        // Same drag step as the full sequence, with its own timer and MoveStool instance.
        ParallelAndNode parralNode = new ParallelAndNode(bTree);
        float timer = 0;
        MoveStool moveStool = new MoveStool(bTree, PaGaoTaskInfo);
        moveStool.SetStartHandler((ActionNode action, object args) => {
            for (int i = 0; i < PaGaoTaskInfo.CameraD1.GetChild(1).childCount; i++) {
                PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(i).gameObject.layer = LayerInfo.InteractLayer;
            }
            taskMethod.SetSpeakAndAudioSource(SoundName.taskpagaosound_juqing03, PaGaoTaskInfo.CameraD1.GetChild(0).GetComponent<Animator>());
        });
        moveStool.SetEndHandler((ActionNode action, object args) => {
            taskMethod.SetSpeakAndAudioSource(SoundName.taskpagaosound_juqing04, PaGaoTaskInfo.CameraD1.GetChild(0).GetComponent<Animator>());
        });
        parralNode.AddNode(moveStool);

        ActionNode tippanim = new ActionNode(bTree, (ActionNode action, object args) => {
            timer += Time.deltaTime;
            if (moveStool.istouch == false && timer >= 3f) {
                for (int j = 0; j < PaGaoTaskInfo.CameraD1.GetChild(1).childCount; j++) {
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().Play("bandeng@huxi");
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().applyRootMotion = false;
                }
            }
            if (moveStool.istouch == true) {
                for (int j = 0; j < PaGaoTaskInfo.CameraD1.GetChild(1).childCount; j++) {
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().Play("Nomal");
                    PaGaoTaskInfo.CameraD1.GetChild(1).GetChild(j).GetComponent<Animator>().applyRootMotion = true;
                }
                timer = 0;
            }
            if (moveStool.isSuccess)
                return BTreeState.Success;
            return BTreeState.Running;
        });
        parralNode.AddNode(tippanim);
        rootnode.AddNode(parralNode);


        // Holds 4.5 s after the second placement before the sequence ends.
        taskMethod.Z_WaitTime(bTree, rootnode, 4.5f);
        return rootnode;
    }

    /// <summary>
    /// Drag step that attaches drag callbacks to each stool under CameraD1 child 1 and succeeds
    /// after two drops on targets. istouch is true while a drag is in progress and is read by the
    /// hint node. index counts placements: 0 before the first drop and 1 after it.
    /// </summary>
    private class MoveStool : ActionNode {
        private PaGaoTaskInfo pagaoinfo;
        public bool istouch;
        /// <summary>
        /// Position at drag start, restored when a drag ends.
        /// </summary>
        private Vector3 oldPosition;
        public bool isSuccess = false;
        private int index = 0;
        public MoveStool(MyBehaviorTree behaviortree, PaGaoTaskInfo pagaotaskinfo) : base(behaviortree) {
            this.pagaoinfo = pagaotaskinfo;
        }
        /// <summary>
        /// Sets the main camera's touch mask to InteractLayerMask so the stools can be grabbed,
        /// replacing the NullMask that the builders set.
        /// </summary>
        protected override void OnStart() {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            for (int i = 0; i < pagaoinfo.CameraD1.GetChild(1).childCount; i++) {
                pagaoinfo.CameraD1.GetChild(1).GetChild(i).gameObject.layer = LayerInfo.InteractLayer;
                // Every stool shares this node's handlers, so index and istouch track all stools
                // together.
                pagaoinfo.CameraD1.GetChild(1).GetChild(i).GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            }
        }
        /// <summary>
        /// Lifts the grabbed stool onto TopCameraLayer and shows the hint for the next target:
        /// child 0 of CameraD1 child 2 before the first placement, child 1 after it. It then turns
        /// every stool still under child 1 to (-90, 0, 0).
        /// </summary>
        void OnBeginDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj) {
            oldPosition = obj.transform.position;
            Utility.SetLayer(obj.gameObject, LayerInfo.TopCameraLayer);

            istouch = true;
            switch (index) {
                case 0:
                    pagaoinfo.CameraD1.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    break;
                case 1:
                    pagaoinfo.CameraD1.GetChild(2).GetChild(1).gameObject.SetActive(true);
                    break;
            }
            for (int i = 0; i < pagaoinfo.CameraD1.GetChild(1).childCount; i++) {
                pagaoinfo.CameraD1.GetChild(1).GetChild(i).eulerAngles = new Vector3(-90, 0, 0);
            }
        }
        /// <summary>
        /// Follows the pointer on the drag surface, and the target check runs only when the first
        /// ray hits DragLayerMask. A target hit snaps the stool to the target, strips its layer and
        /// drag handlers, and moves it under CameraD1 child 3. Disabling the target's BoxCollider
        /// keeps later rays from hitting it, so it cannot take a second stool. Example: the first
        /// drop moves index from 0 to 1, and the second sets isSuccess.
        /// </summary>
        void OnDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj) {
            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask)) {
                obj.transform.position = hit.point;
                if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.InteractTaskLayerMask)) {
                    obj.transform.position = hit.collider.transform.position;
                    Utility.SetLayer(obj.gameObject, (int)LayerInfo.NullMask);
                    obj.GetComponent<EventInterface>().SetDragHandler(null, null, null);
                    hit.collider.GetComponent<BoxCollider>().enabled = false;
                    obj.transform.SetParent(pagaoinfo.CameraD1.GetChild(3).transform);
                    istouch = false;

                    if (index == 0) {
                        index++;
                    } else {
                        isSuccess = true;
                    }

                }
            }
        }
        /// <summary>
        /// Returns the stool to where the drag began and back to the interact layer, clears
        /// istouch, and hides every hint under CameraD1 child 2.
        /// </summary>
        void OnEndDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj) {
            obj.transform.position = oldPosition;
            Utility.SetLayer(obj.gameObject, LayerInfo.InteractLayer);
            istouch = false;
            for (int i = 0; i < pagaoinfo.CameraD1.GetChild(2).childCount; i++) {
                pagaoinfo.CameraD1.GetChild(2).GetChild(i).gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Polled each tick. The drag callbacks drive the state, so this only reports isSuccess.
        /// </summary>
        protected override BTreeState OnUpdate() {
            if (isSuccess) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }
}
