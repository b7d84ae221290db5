/*
 * Checks room interaction driven by TestEngine taps and drags: a tapped room object toggling its
 * animation, Behavior Designer tasks that wait for a click or a drop, the home camera moving
 * between rooms, and the globe turning. Each test builds its scene by hand, using TapScene for the
 * camera, PhysicsRaycaster and event system and Box for colliders on a layer. It steps EngineLoop
 * so components start before input arrives. Taps and drags begin at the screen centre, so objects
 * meant to be hit sit on the camera's axis at z 5.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class RoomTests
    {
        [Fact]
        public void TapOnRoomObjectOpensItAndTheNextTapAfterTheClipClosesIt()
        {
            TestEngine.Fresh();
            TestEngine.TapScene();
            // The lamp sits at z 5 on the living-room layer so the centre tap hits it. The
            // Animator goes on its first child, named model.
            GameObject lamp = TestEngine.Box("TaiDeng", new Vector3(0f, 0f, 5f), LayerInfo.KeTingInteractLayer);
            new GameObject("model").transform.SetParent(lamp.transform);
            lamp.transform.GetChild(0).gameObject.AddComponent<Animator>();
            var kaiGuan = lamp.AddComponent<TaiDengInterface>();
            GameObject clicked = null;
            kaiGuan.SetClickHandler((obj, data, inter) => clicked = inter);
            // Forty frames let the component set up before the first tap.
            EngineLoop.Run(40);

            TestEngine.Tap();
            Assert.Same(lamp, clicked);
            Assert.True(kaiGuan.IsKaiAnim());

            // A second tap straight away leaves it open; only after forty more frames does a tap
            // close it.
            TestEngine.Tap();
            Assert.True(kaiGuan.IsKaiAnim());
            EngineLoop.Run(40);
            TestEngine.Tap();
            Assert.False(kaiGuan.IsKaiAnim());
        }

        [Fact]
        public void TouchClickActionRunsUntilItsTargetIsClickedThenSucceedsAndPutsTheTargetBack()
        {
            TestEngine.Fresh();
            Camera cam = TestEngine.TapScene();
            // The raycaster mask is zeroed here, and the final assertion checks that the action
            // leaves it at that same value.
            cam.GetComponent<PhysicsRaycaster>().eventMask = 0;
            // The target starts on layer 0. It must sit on InteractLayer while the task runs and
            // return to 0 after success.
            GameObject target = TestEngine.Box("target", new Vector3(0f, 0f, 5f), 0);
            var action = new TouchClickAction { clickTran = target.transform, layer = LayerInfo.InteractLayer };
            var tree = new GameObject("tree").AddComponent<BehaviorTree>();
            tree.tasks.Add(action);

            EngineLoop.Run(5);
            Assert.Equal(TaskStatus.Running, tree.ExecutionStatus);
            // Calling OnUpdate directly also reports Running, since no click has happened yet.
            Assert.Equal(TaskStatus.Running, action.OnUpdate());
            Assert.Equal(LayerInfo.InteractLayer, target.layer);

            TestEngine.Tap();
            EngineLoop.Step();
            Assert.Equal(TaskStatus.Success, tree.ExecutionStatus);
            Assert.Equal(0, target.layer);
            Assert.Equal(0, cam.GetComponent<PhysicsRaycaster>().eventMask);
            // After success the target's collider is off, so later raycasts pass through it.
            Assert.False(target.GetComponent<BoxCollider>().enabled);
        }

        [Fact]
        public void TouchDragActionSucceedsWhenTheDraggedObjectIsDroppedOntoItsTarget()
        {
            TestEngine.Fresh();
            TestEngine.TapScene();
            GameObject item = TestEngine.Box("item", new Vector3(0f, 0f, 5f), 0);
            // The bin is 2 units to the right of the item, and both are at depth 5.
            GameObject bin = TestEngine.Box("bin", new Vector3(2f, 0f, 5f), 0);
            var action = new TouchDragAction { dragTran = item.transform, targetTran = bin.transform, layer = LayerInfo.InteractLayer };
            var tree = new GameObject("tree").AddComponent<BehaviorTree>();
            tree.tasks.Add(action);
            EngineLoop.Run(3);
            Assert.Equal(TaskStatus.Running, tree.ExecutionStatus);

            // 65 pixels a frame for 4 frames moves the pointer 260 pixels right. The item must
            // follow past x 1 and land on the bin, which ends the task with Success and disables
            // the bin's collider.
            TestEngine.Drag(65f, 4);
            EngineLoop.Step();

            Assert.True(item.transform.position.x > 1f);
            Assert.Equal(TaskStatus.Success, tree.ExecutionStatus);
            Assert.False(bin.GetComponent<BoxCollider>().enabled);
        }

        /// <summary>A room pivot with one viewpoint, filled in before its Awake as the scene would be.</summary>
        static LookAtInfo Room(string name, Vector3 pivot, Transform parent)
        {
            var go = new GameObject(name);
            // The object stays inactive while its viewpoint is attached, so LookAtInfo's Awake
            // runs only after cameraTranArr is set. If the parent is also inactive, Awake waits
            // for the parent to turn on.
            go.SetActive(false);
            go.transform.SetParent(parent);
            go.transform.position = pivot;
            var view = new GameObject("view");
            view.transform.SetParent(go.transform);
            // The viewpoint sits 6 units behind its room pivot.
            view.transform.localPosition = new Vector3(0f, 0f, -6f);
            var info = go.AddComponent<LookAtInfo>();
            info.cameraTranArr = new[] { view.transform };
            go.SetActive(true);
            return info;
        }

        [Fact]
        public void HomeSceneCameraSwitchToARoomMovesTheCameraThereAndSendsTheRoomChangeWithThatRoom()
        {
            TestEngine.Fresh();
            Camera cam = TestEngine.TapScene();
            new GameObject("GameManager").AddComponent<LuaFramework.GameManager>();
            var rooms = new GameObject("LookAtInfos");
            // The object stays inactive until all five rooms are assigned, so LookAtInfos and
            // every room wake only with the fields filled in.
            rooms.SetActive(false);
            var infos = rooms.AddComponent<LookAtInfos>();
            // Pivots 20 units apart along x keep the rooms distinct, so the camera's final
            // position shows which room it moved to.
            infos.keTingLookAtInfo = Room("KeTing", new Vector3(0f, 0f, 0f), rooms.transform);
            infos.zhuWoLookAtInfo = Room("ZhuWo", new Vector3(20f, 0f, 0f), rooms.transform);
            infos.ciWoLookAtInfo = Room("CiWo", new Vector3(40f, 0f, 0f), rooms.transform);
            infos.shuFangLookAtInfo = Room("ShuFang", new Vector3(60f, 0f, 0f), rooms.transform);
            infos.yuShiLookAtInfo = Room("YuShi", new Vector3(80f, 0f, 0f), rooms.transform);
            rooms.SetActive(true);
            var homeCamera = cam.gameObject.AddComponent<HomeSceneCamera>();
            var sent = new List<object[]>();
            Callback onRoom = (code, args) => sent.Add(args);
            // Event code 1021 is subscribed to catch the room change. It is removed right after
            // the switch so the handler does not outlive the test.
            EventManager.addEvent(1021, onRoom);
            EngineLoop.Step();

            homeCamera.ToShuFang();
            EventManager.removeEvent(1021, onRoom);

            // Exactly one event must arrive, and its arguments must be just HomeType.ShuFang.
            Assert.Equal(new object[] { HomeType.ShuFang }, Assert.Single(sent));
            Assert.True(homeCamera.InShuFang());
            // The switch must also set the field of view to 35, put the camera within 0.01 of the
            // room's camera transform, and narrow the raycaster to the ShuFang layer mask.
            Assert.Equal(35f, cam.fieldOfView);
            Assert.True(Vector3.Distance(infos.shuFangLookAtInfo.cameraTran.position, cam.transform.position) < 0.01f);
            Assert.Equal((int)LayerInfo.ShuFangInteractLayerMask, cam.GetComponent<PhysicsRaycaster>().eventMask);
        }
    

        [Fact]
        public void TheGlobeTurnsAroundItsVerticalAxisUnderASidewaysDrag()
        {
            TestEngine.Fresh();
            // The camera is renamed MainCamera, and the objects Cameratest_far, Globe/Center and
            // Earth/Child exist before earthRotation is added and the frame is stepped.
            TestEngine.TapScene().gameObject.name = "MainCamera";
            new GameObject("Cameratest_far");
            var globe = new GameObject("Globe");
            new GameObject("Center").transform.SetParent(globe.transform);
            var earth = new GameObject("Earth");
            earth.transform.SetParent(globe.transform);
            earth.transform.position = new Vector3(0f, 0f, 5f);
            earth.AddComponent<BoxCollider>();
            new GameObject("Child").transform.SetParent(earth.transform);
            earth.AddComponent<earthRotation>();
            EngineLoop.Step();

            // A 90-pixel drag to the right over three frames. The earth must turn about its
            // vertical axis only, so its forward gains a negative x while y stays near 0.
            TestEngine.Drag(30f, 3);

            Vector3 facing = earth.transform.forward;
            Assert.True(facing.x < -0.2f, facing.ToString());
            Assert.True(Mathf.Abs(facing.y) < 0.01f, facing.ToString());
        }
    }
}
