/*
 * Tests the piano-and-fruit logic: tapping the living-room piano, fruit and plate records kept
 * across restarts, score titles, key hits on falling balls and the turning dial. NewStart adds the
 * GameManager bootstrap and nulls the private static instance fields of FriutsManager,
 * PlateManager and ScoreManager. The next Instance access therefore cannot return an object from
 * before, while TestEngine.Restart keeps the saved data. Statics such as ReaderInfo.Scorelist,
 * Game1.SphereList and Game1.isSong outlive a test, so the tests clear or reset them themselves.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PianoFruitTests
    {
        /// <summary>A new start of the player: the bootstrap object of the first scene, and no fruit or score manager yet (they are singletons kept in a static).</summary>
        static void NewStart()
        {
            new GameObject("GameManager").AddComponent<LuaFramework.GameManager>();
            // The field is found by its name 'instance' through reflection. If that name changes,
            // GetField returns null and this line throws.
            foreach (System.Type t in new[] { typeof(FriutsManager), typeof(PlateManager), typeof(ScoreManager) })
                t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void TappingTheLivingRoomPianoMakesTheVolumeSourceAndParsesTheSongList()
        {
            TestEngine.Fresh();
            NewStart();
            // Scorelist is static, so songs parsed in an earlier test are removed first and the
            // count of 3 comes only from this tap.
            ReaderInfo.Scorelist.Clear();
            TestEngine.TapScene();
            // The piano sits on the living-room interaction layer, 5 units in front of the
            // TapScene camera, so the tap at the screen centre hits its box collider.
            var piano = new GameObject("GangQin") { layer = LayerInfo.KeTingInteractLayer };
            piano.transform.position = new Vector3(0f, 0f, 5f);
            piano.AddComponent<BoxCollider>();
            piano.AddComponent<KeTingGangQinShiInterface>();
            // The frame before the tap lets the piano's component start.
            EngineLoop.Step();
            TestEngine.Tap();

            Assert.Equal(3, ReaderInfo.Scorelist.Count);
            Assert.Equal("两只老虎", ReaderInfo.Scorelist[1].name);
            Assert.Equal("1231 1231 345 345", ReaderInfo.Scorelist[1].score);
            // Besides the song list, the tap must leave the global background source at volume
            // 0.3, looping and playing.
            Assert.Equal(0.3f, GlobalHelper.backGround.volume);
            Assert.True(GlobalHelper.backGround.loop && GlobalHelper.backGround.isPlaying);
        }

        [Fact]
        public void AFruitFoundFourTimesCountsThreeAfterARestart()
        {
            TestEngine.Fresh();
            NewStart();
            Friut apple = FriutsManager.Instance.GetFruit("苹果");
            // The same fruit is activated four times. After a restart its saved count must read 3,
            // and a fruit never passed in must not show as activated.
            for (int i = 0; i < 4; i++) FriutsManager.Instance.ActivateOrAddFriut(apple);
            TestEngine.Restart();
            NewStart();
            Assert.Equal(3, FriutsManager.Instance.GetFriutData("苹果").count);
            Assert.False(FriutsManager.Instance.HasActivatedFriut(FriutsManager.Instance.GetFruit("香蕉")));
        }

        [Fact]
        public void ThePlateDropsAFruitOlderThan48HoursAndKeepsAYoungerOne()
        {
            TestEngine.Fresh();
            NewStart();
            // Length of one game hour in seconds: 60/24 = 2.5 in develop mode, otherwise 3600. So
            // 50 hours back is 125 s or 180000 s.
            double hour = LuaFramework.AppConst.DevelopMode ? 60.0 / 24.0 : 3600.0;
            PlateManager.Instance.AddFriut("苹果", 0);
            PlateManager.Instance.AddFriut("香蕉", 1);
            // Back-dating the start times ages the apple to 50 hours, past the 48 of the test
            // name, and the banana to 40, under it. Save writes both before the restart.
            PlateManager.Instance.GetDataByIndex(0).startTime -= 50 * hour;
            PlateManager.Instance.GetDataByIndex(1).startTime -= 40 * hour;
            PlateManager.Instance.Save();
            TestEngine.Restart();
            NewStart();
            PlateManager.Instance.CheckFriutListDisappear();
            // Only the banana remains, still at index 1 because nothing shifts down, so slot 0 is
            // the first empty position.
            Assert.Equal(1, PlateManager.Instance.GetAllFriutCount());
            Assert.Equal("香蕉", PlateManager.Instance.GetDataByIndex(1).name);
            Assert.Equal(0, PlateManager.Instance.GetEmptyPos());
        }

        [Fact]
        public void ScoreManagerGivesTheTitleOfTheThresholdTheScoreFallsIn()
        {
            TestEngine.Fresh();
            NewStart();
            ScoreManager.Instance.AddScore(3);
            // A total of 7 must fall in the second row, giving level 2. Adding 23 makes 30, which
            // must reach level 4.
            ScoreManager.Instance.AddScore(4);
            Assert.Equal("水果达人", ScoreManager.Instance.GetChenHao());
            Assert.Equal(2, ScoreManager.Instance.GetLevel());
            // the last row is a threshold like the others
            ScoreManager.Instance.AddScore(23);
            Assert.Equal("水果大师", ScoreManager.Instance.GetChenHao());
            Assert.Equal(4, ScoreManager.Instance.GetLevel());
        }

        static Transform Ball(string key, float y)
        {
            // Each ball is made with RectTransform and Image like a UI ball. The order in which
            // balls are added to the static SphereList decides which one is the front ball.
            var ball = new GameObject(key, typeof(RectTransform), typeof(Image));
            ball.AddComponent<SphereTranslate>();
            ball.transform.position = new Vector3(0f, y, 0f);
            Game1.SphereList.Add(ball.transform);
            return ball.transform;
        }

        [Fact]
        public void AKeyHitsTheFrontBallOnlyInsideItsWindowAndWithItsNote()
        {
            TestEngine.Fresh();
            NewStart();
            var panel = new GameObject("PianoGame", typeof(RectTransform));
            new GameObject("Close", typeof(RectTransform)).transform.SetParent(panel.transform);
            var game = new GameObject("Game1", typeof(RectTransform));
            game.transform.SetParent(panel.transform);
            var keys = new GameObject("Key", typeof(RectTransform));
            keys.transform.SetParent(game.transform);
            // The seven keys named 1 to 7 under Game1/Key, and the Close sibling, are built before
            // Game1 is added and the frame is stepped.
            for (int i = 1; i <= 7; i++) new GameObject(i.ToString(), typeof(RectTransform), typeof(Image)).transform.SetParent(keys.transform);
            game.AddComponent<Game1>();
            EngineLoop.Step();
            // The list is emptied after that frame so it holds exactly the two balls made next,
            // front first.
            Game1.SphereList.Clear();
            Transform front = Ball("1", 0f);
            Transform next = Ball("2", 2f);
            Game1.isSong = true;
            EventTriggerListener key1 = EventTriggerListener.Get(keys.transform.Find("1").gameObject);
            EventTriggerListener key2 = EventTriggerListener.Get(keys.transform.Find("2").gameObject);

            // At y 0 the front ball is outside its hit window, so key 1 removes nothing. Moved to
            // y -3 it is inside, but key 2 is the wrong note, so both balls stay.
            key1.OnPointerDown(null);
            front.position = new Vector3(0f, -3f, 0f);
            key2.OnPointerDown(null);
            Assert.Equal(new[] { front, next }, Game1.SphereList);

            // The right key with the ball inside its window now removes the front ball and sets
            // the started and dropping flags.
            key1.OnPointerDown(null);
            Assert.Equal(new[] { next }, Game1.SphereList);
            Assert.True(Game1.isStart && SphereTranslateMgr.m_bIsSphereDrop);
            // isSong is static, and resetting it keeps it from leaking into later tests.
            Game1.isSong = false;
        }

        static void TouchAt(TouchPhase phase, Vector3 at)
        {
            // Sets the mouse position and a single touch to the same point, so code reading either
            // sees it, then runs one frame.
            Input.SetMousePosition(at);
            Input.SetTouches(new Touch { position = at, phase = phase });
            EngineLoop.Step();
        }

        [Fact]
        public void ATouchDraggedAlongTheDialsRingTurnsItAQuarterToTheFourthGame()
        {
            TestEngine.Fresh();
            NewStart();
            GlobalHelper.IsTurn = true;
            var dial = new GameObject("TurnTable");
            dial.AddComponent<Image>();
            dial.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 1000f);
            dial.AddComponent<TurnTable>();

            // On the UI camera (orthographic, size 5) world (2, 3) lies on the ring around (0, 5.4); the drag ends at world x 3.
            TouchAt(TouchPhase.Began, new Vector3(817f, 600f, 0f));
            TouchAt(TouchPhase.Moved, new Vector3(892f, 600f, 0f));
            TouchAt(TouchPhase.Ended, new Vector3(892f, 600f, 0f));
            // Called with no touches, it clears them so no touch stays held in later frames.
            Input.SetTouches();

            // The drag must leave the dial turned 90 degrees about z, compared to one decimal
            // place, and the static current game set to eGame4.
            Assert.Equal(90f, dial.transform.rotation.eulerAngles.z, 1);
            Assert.Equal(AttTypeDefine.EPianoGameType.eGame4, TurnTable.m_oNowGame);
        }
    }
}
