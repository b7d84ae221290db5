/*
 * xUnit tests that drive behaviour trees built from the game's task nodes on a test engine. Each
 * test begins with TestEngine.Fresh, because engine state is static and shared between tests. It
 * then builds game objects and a tree, and advances time with Run, which alternates
 * EngineLoop.Step and tree.Update. Assertions check tree states and the resulting positions,
 * angles, scales, animator states and camera settings. Calling Run again on the same tree resumes
 * it, so successive calls add up the time spent.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TaskTests
    {
        /// <summary>Runs frames as the task runner does: the engine moves on, then the tree is ticked.</summary>
        static BTreeState Run(MyBehaviorTree tree, float seconds)
        {
            // The first Update comes before any engine step, so a tree that ends at once returns
            // without advancing the engine.
            BTreeState state = tree.Update();
            // Frames are counted at 30 per second by a float sum, so 0.5 s gives about 15 steps.
            // The loop stops early once the state leaves Running.
            for (float t = 0f; t < seconds && state == BTreeState.Running; t += 1f / 30f)
            {
                EngineLoop.Step();
                state = tree.Update();
            }
            return state;
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            // Vectors count as equal within a distance of 0.01, and a failure message shows both
            // values.
            Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + " got " + actual);
        }

        [Fact]
        public void MoveForwardAction_WalksThePathAtItsSpeedAndEndsFacingTheLastLeg()
        {
            TestEngine.Fresh();
            var man = new GameObject("DaTou").transform;
            var tree = new MyBehaviorTree("walk");
            // 3 m then 4 m at 2 m/s: 3.5 s
            tree.SetRootNode(new MoveForwardAction(tree, man, new[] { Vector3.zero, new Vector3(3, 0, 0), new Vector3(3, 0, 4) }, 2f));

            // Three seconds is short of the 3.5 s walk, so the tree must still be running.
            Assert.Equal(BTreeState.Running, Run(tree, 3f));
            // The remaining half second fits inside the 1 s budget.
            Assert.Equal(BTreeState.Success, Run(tree, 1f));
            Near(new Vector3(3, 0, 4), man.position);
            // still facing the last leg (the look target stops a little ahead of the walker, as in the game)
            Assert.True(man.forward.z > 0.95f);
        }

        [Fact]
        public void RotateAndScaleActions_InASequence_ReachTheirEndStatesInTurn()
        {
            TestEngine.Fresh();
            var box = new GameObject("Box").transform;
            var tree = new MyBehaviorTree("turn");
            var seq = new SequenceNode(tree);
            seq.AddNode(new RotateAction(tree, box, Vector3.zero, new Vector3(0, 90, 0), 1f));
            seq.AddNode(new ScaleAction(tree, box, Vector3.one, new Vector3(2, 2, 2), 1f));
            tree.SetRootNode(seq);

            // Half of the 1 s rotation is about 45 degrees, and the range leaves room for frame
            // rounding.
            Assert.Equal(BTreeState.Running, Run(tree, 0.5f));
            Assert.InRange(box.eulerAngles.y, 30f, 60f);
            // This passes the 1 s mark, so the rotation is finished and the scale has run for at
            // most about 0.1 s, keeping x under 1.5.
            Run(tree, 0.6f);
            Near(new Vector3(0, 90, 0), box.eulerAngles);
            Assert.InRange(box.localScale.x, 1f, 1.5f);
            Assert.Equal(BTreeState.Success, Run(tree, 1.2f));
            Near(new Vector3(2, 2, 2), box.localScale);
        }

        [Fact]
        public void MoveAction_ResetStopsTheMove()
        {
            TestEngine.Fresh();
            var box = new GameObject("Box").transform;
            var tree = new MyBehaviorTree("move");
            tree.SetRootNode(new MoveAction(tree, box, new[] { Vector3.zero, new Vector3(0, 0, 10) }, 1f));
            Run(tree, 0.5f);
            Vector3 stopped = box.position;
            // The reset happens mid-move, and the engine then runs frames with no further tree
            // updates.
            tree.Reset();
            EngineLoop.Run(30);
            // A z between 2 and 8 shows the move was stopped partway, neither at its start nor at
            // its end.
            Assert.InRange(stopped.z, 2f, 8f);
            Near(stopped, box.position);
        }

        [Fact]
        public void TaskMethod_WaitThenAnimatorPlay_PlaysTheClipLessTheTimerThenCrossFades()
        {
            TestEngine.Fresh();
            var ani = new GameObject("DaTou").AddComponent<Animator>();
            ani.runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = new[] { new AnimationClip { name = DaTouErZiAnim.DianTou, length = 2f } }
            };
            var tree = new MyBehaviorTree("nod");
            var seq = new SequenceNode(tree);
            bool waited = false;
            // The callback runs once the 0.5 s wait ends, which is what sets waited.
            TaskMethod.GetInstance().Z_WaitTime(tree, seq, 0.5f, (node, args) => waited = true);
            TaskMethod.GetInstance().Z_AnimatorPlay(tree, seq, ani, DaTouErZiAnim.DianTou, DaTouErZiAnim.DaiJiZhaYan, 0.5f);
            tree.SetRootNode(seq);

            // 0.6 s covers the wait and starts the play node by about 0.1 s.
            Run(tree, 0.6f);
            Assert.True(waited);
            Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName(DaTouErZiAnim.DianTou));
            // 2 s clip less 0.5 s
            Assert.Equal(BTreeState.Running, Run(tree, 1.3f));
            Assert.Equal(BTreeState.Success, Run(tree, 0.3f));
            // The finished node has crossfaded into the second state it was given.
            Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName(DaTouErZiAnim.DaiJiZhaYan));
        }

        [Fact]
        public void TaskMethod_ObjMoveAndRotate_CarriesTheCameraFromOneViewToTheOther()
        {
            TestEngine.Fresh();
            var cam = new GameObject("Camera").transform;
            var a1 = new GameObject("A1").transform;
            var a2 = new GameObject("A2").transform;
            a2.position = new Vector3(4, 2, 0);
            a2.eulerAngles = new Vector3(0, 45, 0);
            var tree = new MyBehaviorTree("view");
            var seq = new SequenceNode(tree);
            TaskMethod.GetInstance().Z_ObjMoveAndRotate(tree, seq, cam, a1, a2, 0.2f, 1f, 1f);
            tree.SetRootNode(seq);

            // 1.5 s is the budget for the combined move and rotate to report success.
            Assert.Equal(BTreeState.Success, Run(tree, 1.5f));
            Near(a2.position, cam.position);
            Near(a2.eulerAngles, cam.eulerAngles);
        }

        [Fact]
        public void CameraViewInfo_SwitchPutsTheMainCameraAtTheViewAndHidesItsObjects_ResetPutsThemBack()
        {
            TestEngine.Fresh();
            var main = TestEngine.TapScene();
            main.fieldOfView = 60f;
            var view = new GameObject("CameraA");
            view.transform.position = new Vector3(1, 5, -3);
            view.AddComponent<Camera>().fieldOfView = 35f;
            var wall = new GameObject("Wall");
            var info = view.AddComponent<CameraViewInfo>();
            info.hideTranArr = new[] { wall.transform };
            EngineLoop.Step();

            // Switching copies the view camera's position and field of view to the main camera and
            // deactivates each transform in hideTranArr.
            CameraViewInfo.SwitchSceneView(info);
            Near(new Vector3(1, 5, -3), main.transform.position);
            Assert.Equal(35f, main.fieldOfView);
            Assert.False(wall.activeSelf);

            // Resetting returns the main camera to the origin and 60 degrees it had before the
            // switch, and reactivates the hidden objects.
            CameraViewInfo.ResetSceneView(info);
            Near(Vector3.zero, main.transform.position);
            Assert.Equal(60f, main.fieldOfView);
            Assert.True(wall.activeSelf);
        }

        [Fact]
        public void PaGaoFactory_BuildsItsTreeFromTheRoomView_WithTouchesOff()
        {
            TestEngine.Fresh();
            var main = TestEngine.TapScene();
            var view = new GameObject("CameraA1");
            view.transform.SetParent(new GameObject("Camera").transform);
            view.transform.position = new Vector3(2, 3, 4);
            view.AddComponent<Camera>();
            view.AddComponent<CameraViewInfo>().hideTranArr = new Transform[0];
            EngineLoop.Step();

            // The factory is given a view named CameraA1 under a parent named Camera. Its tree
            // building is checked by the main camera moving to that view.
            XxxTaskCreate factory = new GameObject("PaGao").AddComponent<PaGaoCreat>();
            MyBehaviorTree tree = factory.CreateTaskBTree(null);

            Assert.IsType<SequenceNode>(tree.GetRootNode());
            Near(new Vector3(2, 3, 4), main.transform.position);
            // An eventMask of 0 means the main camera passes no touch events to any layer.
            Assert.Equal(0, main.eventMask);
        }

        [Fact]
        public void StudyStationeryTask_SetsOutItsPropsThenEndsOnceBothContainersAreEmpty()
        {
            TestEngine.Fresh();
            Program.Start(1);
            TestEngine.TapScene();
            // Registers an empty prefab, with named empty children, at the ClassifyTask resource
            // path so the task can load it by name.
            void Prefab(string name, params string[] children)
            {
                var prefab = new GameObject(name);
                foreach (string child in children)
                    new GameObject(child).transform.SetParent(prefab.transform);
                Resources.AddPrefab("Prefabs/ClassifyTask/" + name, prefab);
            }
            Prefab("shufang_dragplane");
            Prefab("shufang_shouna", "Renwu_Labihe", "Renwu_Wenjuhe");
            Prefab("shufang_labi", "Labi");
            Prefab("shufang_wenju", "Chizi");
            MyBehaviorTree tree = TaskClassify.CreateTask_ShuFang_WenJu();

            // Half a second is enough for the task to place its props and give each draggable item
            // a DragItemCom.
            Assert.Equal(BTreeState.Running, Run(tree, 0.5f));
            Transform labi = TaskClassify.Instance.obj_labi_container.transform;
            Assert.NotNull(labi.GetChild(0).GetComponent<DragItemCom>());
            GameObject root = TaskClassify.Instance.obj_root;

            // a sorted item leaves its container, as a drag that lands in its box does
            labi.GetChild(0).SetParent(null);
            TaskClassify.Instance.obj_wenju_container.transform.GetChild(0).SetParent(null);
            // With both containers emptied, the tree succeeds and the task's root object is
            // destroyed.
            Assert.Equal(BTreeState.Success, Run(tree, 0.5f));
            // This uses == rather than Assert.Null, so Unity's overloaded equality applies and a
            // destroyed object counts as null.
            Assert.True(root == null);

            // leaving the finished task resets its tree
            tree.Reset();
            // Resetting the finished tree also clears the TaskClassify singleton.
            Assert.Null(TaskClassify.Instance);
        }
    }
}
