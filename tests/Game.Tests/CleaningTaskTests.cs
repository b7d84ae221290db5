/*
 * Runs the cleaning-task components in the test engine and checks them by what they leave in the
 * scene and what they send. Each test starts from TestEngine.Fresh and builds the objects that a
 * component reads through its public fields. Most tests then take one EngineLoop step before
 * acting on the component with pointer events, blackboard flags or moves. Seconds, or a local
 * Tick, turns test time into frames at 30 per second. Results are read back from positions, active
 * flags, animator states and messages collected by Listen.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class CleaningTaskTests
    {
        /// <summary>
        /// Projects a world point to the screen through the camera and keeps only x and y, dropping
        /// depth. A release can then be aimed at a world spot such as a collider's centre.
        /// </summary>
        static PointerEventData PointerAt(Camera cam, Vector3 world)
        {
            Vector3 p = cam.WorldToScreenPoint(world);
            return new PointerEventData(null) { position = new Vector2(p.x, p.y) };
        }

        static void Seconds(float seconds)
        {
            // Truncates to whole frames. For example, 1.1 s gives 33 frames and 1 s gives 30,
            // while anything under 1/30 s gives none.
            EngineLoop.Run((int)(seconds * 30f));
        }

        static List<IMessage> Listen(string type)
        {
            // Every message of the type sent from now on lands in the returned list. The listener
            // is never removed here.
            var got = new List<IMessage>();
            MessageDispatcher.AddListener(type, m => got.Add(m));
            return got;
        }

        [Fact]
        public void ToyBox_TakesOnlyToysOfItsType_DroppedOnItsCollider_OthersGoHome()
        {
            TestEngine.Fresh();
            Program.Start(1);
            Camera cam = TestEngine.TapScene();
            // The box accepts toys of typeIndex 2. Its collider sits at (0,0,5) on the interact
            // layer, and its spline has a single point.
            var box = new GameObject("Shounaxiang").AddComponent<ShounaxiangType>();
            box.typeIndex = 2;
            box.collider = TestEngine.Box("BoxCollider", new Vector3(0, 0, 5), LayerInfo.InteractLayer);
            box.spline = new[] { new GameObject("S0").transform };

            KetingItem Toy(string name, int type)
            {
                // Every toy starts at (1,0,3), the spot the test later expects it to fly back to.
                // Its DragItemPos pairs it with an inactive placeholder for the box and with a
                // slot transform.
                var toy = new GameObject(name);
                toy.transform.position = new Vector3(1, 0, 3);
                var item = toy.AddComponent<KetingItem>();
                item.typeIndex = type;
                var pos = toy.AddComponent<DragItemPos>();
                pos.targetTransform = new GameObject(name + "InBox").transform;
                pos.targetTransform.gameObject.SetActive(false);
                pos.worldTargetTransform = new GameObject(name + "Slot").transform;
                return item;
            }
            // car is type 2 and matches the box, while doll is type 3 and does not.
            KetingItem car = Toy("Car", 2), doll = Toy("Doll", 3);
            var collected = Listen(Events.CLASSIFICATION_COLLECTED);
            EngineLoop.Step();

            // a toy of another type dropped on the box: the box does nothing
            doll.OnPointerUp(PointerAt(cam, new Vector3(0, 0, 5)));
            // After a second the doll is still active, so the box did not take it even though it
            // was released right on the collider.
            Seconds(1f);
            Assert.True(doll.gameObject.activeSelf);

            // the right toy dropped beside the box flies back home
            car.transform.position = new Vector3(-2, 1, 4);
            car.OnPointerUp(PointerAt(cam, new Vector3(3, 2, 5)));
            Seconds(1f);
            Assert.True(Vector3.Distance(new Vector3(1, 0, 3), car.transform.position) < 0.01f);
            // A missed drop sends no CLASSIFICATION_COLLECTED message.
            Assert.Empty(collected);

            // dropped on the box it goes in: the placeholder in the box shows instead
            car.OnPointerUp(PointerAt(cam, new Vector3(0, 0, 5)));
            Seconds(1f);
            Assert.False(car.gameObject.activeSelf);
            Assert.True(car.GetComponent<DragItemPos>().targetTransform.gameObject.activeSelf);
            // Exactly one message is sent, even though the car was released twice in this test.
            Assert.Single(collected);
        }

        [Fact]
        public void Ashbin_OpensAndTakesOnlyTrashOfItsKind_AMissDropsIt()
        {
            TestEngine.Fresh();
            Program.Start(1);
            Camera cam = TestEngine.TapScene();
            var collected = Listen(Events.CLASSIFICATION_COLLECTED);
            // Each bin gets an Animator whose state names the test reads, a recycle flag, a
            // collider at (x,0,5) on the layer named InteractLayer, and a two-point spline.
            Ashbin Bin(string name, bool recycle, float x)
            {
                var go = new GameObject(name);
                go.AddComponent<Animator>();
                var bin = go.AddComponent<Ashbin>();
                bin.recycle = recycle;
                bin.collider = TestEngine.Box(name + "Collider", new Vector3(x, 0, 5), LayerMask.NameToLayer("InteractLayer"));
                bin.spline = new[] { new GameObject("S0").transform, new GameObject("S1").transform };
                return bin;
            }
            // The recycle bin is at x = -2 and the other bin at x = 2. The trash is recycle, so
            // only the left bin should take it.
            Ashbin recycleBin = Bin("KeHuiShou", true, -2), otherBin = Bin("QiTa", false, 2);
            var trash = new GameObject("Bottle").AddComponent<Trash>();
            trash.recycle = true;
            // The Rigidbody lets the test see a missed drop through useGravity.
            var body = trash.gameObject.AddComponent<Rigidbody>();
            EngineLoop.Step();

            // Pressing the trash, here at x = 0 between the bins, is expected to put only the bin
            // of the matching kind into state "kai".
            trash.OnPointerDown(PointerAt(cam, new Vector3(0, 0, 5)));
            Assert.True(recycleBin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("kai"));
            Assert.False(otherBin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("kai"));

            // released over the wrong bin: neither takes it, it falls
            trash.OnPointerUp(PointerAt(cam, new Vector3(2, 0, 5)));
            Seconds(2f);
            // After a miss, gravity is switched on and the trash stays active. The opened bin is
            // expected to be back in state "guan".
            Assert.True(body.useGravity);
            Assert.True(trash.gameObject.activeSelf);
            Assert.True(recycleBin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("guan"));

            // This time it is released over the recycle bin at x = -2. The trash is deactivated,
            // and the single collected message carries the trash GameObject as its Data.
            trash.OnPointerDown(PointerAt(cam, new Vector3(0, 0, 5)));
            trash.OnPointerUp(PointerAt(cam, new Vector3(-2, 0, 5)));
            Seconds(1f);
            Assert.False(trash.gameObject.activeSelf);
            Assert.Same(trash.gameObject, Assert.Single(collected).Data);
        }

        [Fact]
        public void SwipeStain_CountsEachWipedPixelOnce_AndIsCleanPastItsShare()
        {
            TestEngine.Fresh();
            // The texture is 20 x 20, which is 400 pixels. Every pixel gets alpha 1, so all 400
            // count as opaque once the component has taken a step.
            var tex = new Texture2D(20, 20);
            Color[] dirt = tex.GetPixels();
            for (int i = 0; i < dirt.Length; i++) dirt[i] = new Color(0.5f, 0.4f, 0.3f, 1f);
            tex.SetPixels(dirt);
            var go = new GameObject("Stain");
            go.AddComponent<MeshRenderer>().material.mainTexture = tex;
            var stain = go.AddComponent<SwipeStain>();
            EngineLoop.Step();
            Assert.Equal(400, stain.opaquePixelCount);

            // The second identical dot adds nothing: the count stays at 100, or 25% of 400, which
            // is still below the share needed for handleSuccess.
            stain.WipeDot(new Vector2(0.5f, 0.5f), 5);
            stain.WipeDot(new Vector2(0.5f, 0.5f), 5);
            Assert.Equal(100, stain.modifiedPixelCount);
            Assert.False(stain.handleSuccess);

            // a brush over the whole texture leaves its edge rows and columns: 18 x 18 = 81%
            stain.WipeDot(new Vector2(0.5f, 0.5f), 20);
            // 324 / 400 = 81%, which is enough, so the clean threshold lies above 25% and at or
            // below 81%.
            Assert.Equal(324, stain.modifiedPixelCount);
            Assert.True(stain.handleSuccess);
        }

        [Fact]
        public void DogLogic_FollowsTheMop_CirclesWhenIdleInTheBox_LeavesPawPrintsAfterAStain()
        {
            TestEngine.Fresh();
            var root = new GameObject("MopFloor");
            // The root stays inactive while its fields are filled and is activated only once every
            // field is set.
            root.SetActive(false);
            var info = root.AddComponent<MopFloorTaskInfo>();
            Transform T(string name, Vector3 position)
            {
                var t = new GameObject(name).transform;
                t.position = position;
                return t;
            }
            // The dog sits at the origin. It has a child Char_XiaoGou carrying an Animator and a
            // DogTrigger, and an inactive child named Footprint.
            info.dogTran = T("Dog", Vector3.zero);
            var charDog = new GameObject("Char_XiaoGou");
            charDog.transform.SetParent(info.dogTran);
            charDog.AddComponent<Animator>();
            charDog.AddComponent<DogTrigger>();
            T("Footprint", Vector3.zero).SetParent(info.dogTran);
            info.dogTran.Find("Footprint").gameObject.SetActive(false);
            info.mopTran = T("Mop", new Vector3(2, 0, 0));
            // The same transform serves as both boxTran and checkBox. It is 6 x 1 x 6 around the
            // origin, so the mop at x = 2 lies inside it.
            info.boxTran = info.checkBox = TestEngine.Box("Floor", Vector3.zero, 0).transform;
            info.boxTran.GetComponent<BoxCollider>().size = new Vector3(6, 1, 6);
            info.stainAllTran = T("Stains", Vector3.zero);
            // With no mop heads and no stains, any child that later appears under stainAllTran can
            // only be a paw print.
            info.mopHeadTranArr = info.stainArr = new Transform[0];
            info.ringRelativeTran = T("Ring", Vector3.zero);
            // The ring has two points. The test expects the dog to end at the last one, R1 at
            // (-1,0,1).
            info.ringMoveArr = new[] { T("R0", new Vector3(1, 0, 1)), T("R1", new Vector3(-1, 0, 1)) };
            root.SetActive(true);

            var tree = new MyBehaviorTree("dog");
            tree.SetRootNode(new DogLogicAction(tree));
            void Tick(float seconds)
            {
                // Each frame steps the engine first and then updates the tree, so the tree sees
                // positions from this frame.
                for (int i = 0; i < seconds * 30; i++) { EngineLoop.Step(); tree.Update(); }
            }

            // nothing recorded yet: the dog runs to the mop
            Tick(3f);
            Assert.True(Vector3.Distance(info.dogTran.position, info.mopTran.position) < LogicMopFloor.StopDistance);

            // the mop is let go inside the box: the dog runs its ring
            tree.GetBlackboard().SetData(LogicMopFloor.IsDrag, false);
            tree.Reset();
            Tick(12f);
            Assert.True(Vector3.Distance(new Vector3(-1, 0, 1), info.dogTran.position) < 0.05f);
            // No paw prints appear while the stain flag is unset.
            Assert.Equal(0, info.stainAllTran.childCount);

            // it stepped in a stain: one random run that leaves paw prints
            tree.GetBlackboard().SetData(LogicMopFloor.IsCollideStain, true);
            tree.Reset();
            Tick(1f);
            // The default passed here is true, so reading false shows that the run itself cleared
            // the flag.
            Assert.False(tree.GetBlackboard().GetData(LogicMopFloor.IsCollideStain, true));
            Assert.True(info.stainAllTran.childCount > 0);
        }

        class TipOver : MonoBehaviour
        {
            /// <summary>
            /// Counts the TipWithSaobaOver message. The test expects the message to reach this
            /// parent of the pan exactly once.
            /// </summary>
            public int calls;
            void TipWithSaobaOver() { calls++; }
        }

        [Fact]
        public void TipTrashs_OnTheBinTipsEachTrash_ThenMovesOffInSequenceAndCallsBack()
        {
            TestEngine.Fresh();
            var cleanTask = new GameObject("CleanTask").AddComponent<TipOver>();
            var pan = new GameObject("Saoba");
            pan.transform.SetParent(cleanTask.transform);
            pan.AddComponent<BoxCollider>().isTrigger = true;
            // In Unity a trigger only fires when one of the two colliders has a Rigidbody. A
            // kinematic one lets the pan register the bin without physics moving it.
            pan.AddComponent<Rigidbody>().isKinematic = true;
            var tip = pan.AddComponent<TipTrashs>();
            // The bin collider is at (5,0,0). The tip target is the bin itself, and Mid (3,2,0)
            // and End (0,2,-3) are the stops on the way back.
            tip.ashbinCollider = TestEngine.Box("Lajitong", new Vector3(5, 0, 0), 0);
            tip.tipPosition = new GameObject("TipPos").transform;
            tip.tipPosition.position = new Vector3(5, 1, 0);
            tip.tipTargetPosition = tip.ashbinCollider.transform;
            tip.trashs = new[] { new GameObject("Paper"), new GameObject("Peel") };
            tip.PlaneObj = new GameObject("Plane");
            tip.MidTrans = new GameObject("Mid").transform;
            tip.MidTrans.position = new Vector3(3, 2, 0);
            tip.EndTrans = new GameObject("End").transform;
            tip.EndTrans.position = new Vector3(0, 2, -3);
            var tipped = Listen(Events.CLEAR_TRASH_PUT_TO_ASBIN_FININSH);
            EngineLoop.Step();

            // Placing the pan on the bin collider is what starts the tipping.
            pan.transform.position = new Vector3(5, 0, 0);
            Seconds(1.1f);
            // One CLEAR_TRASH_PUT_TO_ASBIN_FININSH message is sent per trash, so two here.
            Assert.Equal(2, tipped.Count);
            Assert.All(tip.trashs, t => Assert.False(t.activeSelf));

            // 1 s wait, then turn back and move to Mid together (0.4 s): not yet heading for End
            Seconds(1.1f);
            // By 2.2 s the pan lies between the bin (x = 5) and Mid (x = 3). Its z is still 0,
            // since only the leg to End at z = -3 changes z.
            Assert.InRange(pan.transform.position.x, 3.1f, 4.9f);
            Assert.Equal(0f, pan.transform.position.z, 3);
            Assert.Equal(0, cleanTask.calls);
            // then on to End (1 s)
            Seconds(1.4f);
            // At 3.6 s in total the pan has reached End, and the callback has run once.
            Assert.True(Vector3.Distance(tip.EndTrans.position, pan.transform.position) < 0.01f);
            Assert.Equal(1, cleanTask.calls);
        }
    }
}
