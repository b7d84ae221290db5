using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class RoomTests
    {
        /// <summary>The scene's camera with its physics raycaster, and the event system that reads Input.</summary>
        static Camera Scene()
        {
            TestEngine.Fresh();
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.AddComponent<Camera>();
            cam.AddComponent<PhysicsRaycaster>();
            var events = new GameObject("EventSystem");
            events.AddComponent<EventSystem>();
            events.AddComponent<StandaloneInputModule>();
            return cam.GetComponent<Camera>();
        }

        static GameObject Clickable(string name, int layer)
        {
            var go = new GameObject(name) { layer = layer };
            go.transform.position = new Vector3(0f, 0f, 5f);
            go.AddComponent<BoxCollider>();
            return go;
        }

        static void Tap()
        {
            Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
            Input.SetMouseButton(0, true);
            EngineLoop.Step();
            Input.SetMouseButton(0, false);
            EngineLoop.Step();
        }

        [Fact]
        public void TapOnRoomObjectOpensItAndTheNextTapAfterTheClipClosesIt()
        {
            Scene();
            GameObject lamp = Clickable("TaiDeng", LayerInfo.KeTingInteractLayer);
            new GameObject("model").transform.SetParent(lamp.transform);
            lamp.transform.GetChild(0).gameObject.AddComponent<Animator>();
            var kaiGuan = lamp.AddComponent<TaiDengInterface>();
            GameObject clicked = null;
            kaiGuan.SetClickHandler((obj, data, inter) => clicked = inter);
            EngineLoop.Run(40);

            Tap();
            Assert.Same(lamp, clicked);
            Assert.True(kaiGuan.IsKaiAnim());

            Tap();
            Assert.True(kaiGuan.IsKaiAnim());
            EngineLoop.Run(40);
            Tap();
            Assert.False(kaiGuan.IsKaiAnim());
        }

        [Fact]
        public void TouchClickActionRunsUntilItsTargetIsClickedThenSucceedsAndPutsTheTargetBack()
        {
            Camera cam = Scene();
            cam.GetComponent<PhysicsRaycaster>().eventMask = 0;
            GameObject target = Clickable("target", 0);
            var action = new TouchClickAction { clickTran = target.transform, layer = LayerInfo.InteractLayer };
            var tree = new GameObject("tree").AddComponent<BehaviorTree>();
            tree.tasks.Add(action);

            EngineLoop.Run(5);
            Assert.Equal(TaskStatus.Running, tree.ExecutionStatus);
            Assert.Equal(TaskStatus.Running, action.OnUpdate());
            Assert.Equal(LayerInfo.InteractLayer, target.layer);

            Tap();
            EngineLoop.Step();
            Assert.Equal(TaskStatus.Success, tree.ExecutionStatus);
            Assert.Equal(0, target.layer);
            Assert.Equal(0, cam.GetComponent<PhysicsRaycaster>().eventMask);
            Assert.False(target.GetComponent<BoxCollider>().enabled);
        }

        [Fact]
        public void TouchDragActionSucceedsWhenTheDraggedObjectIsDroppedOntoItsTarget()
        {
            Scene();
            GameObject item = Clickable("item", 0);
            GameObject bin = Clickable("bin", 0);
            bin.transform.position = new Vector3(2f, 0f, 5f);
            var action = new TouchDragAction { dragTran = item.transform, targetTran = bin.transform, layer = LayerInfo.InteractLayer };
            var tree = new GameObject("tree").AddComponent<BehaviorTree>();
            tree.tasks.Add(action);
            EngineLoop.Run(3);
            Assert.Equal(TaskStatus.Running, tree.ExecutionStatus);

            var at = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Input.SetMousePosition(at);
            Input.SetMouseButton(0, true);
            EngineLoop.Step();
            for (int i = 1; i <= 4; i++)
            {
                Input.SetMousePosition(at + new Vector3(65f * i, 0f, 0f));
                EngineLoop.Step();
            }
            EngineLoop.Run(2);

            Assert.True(item.transform.position.x > 1f);
            Assert.Equal(TaskStatus.Success, tree.ExecutionStatus);
            Assert.False(bin.GetComponent<BoxCollider>().enabled);
        }
    }
}
