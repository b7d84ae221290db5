/*
 * Tests UI panels and timers: the saved countdown, two-digit time fields, the numeral lock, the
 * study-time rest and sleep screens, copying a live lock panel, and the escape prompt. OpenedPanel
 * places panels under a UIRoot object, and their serialized fields are filled in by hand before
 * the first EngineLoop.Step. The timers compare saved PlayerPrefs values with the wall clock,
 * expressed by NowSeconds as seconds since midnight. Messages arrive through MessageDispatcher,
 * and listeners count them.
 */
using System;
using System.Linq;
using com.ootii.Messages;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UITests
    {
        /// <summary>
        /// Seconds since midnight, 0 to 86399, the unit in which the countdown and sleep settings
        /// are saved here.
        /// </summary>
        static int NowSeconds() { DateTime n = DateTime.Now; return n.Hour * 3600 + n.Minute * 60 + n.Second; }

        static CountDownScript CountDown(string savedDate, float savedTime, GameObject conceal, Action done)
        {
            // Both values are written before the component is added, so they are already saved
            // when it starts.
            PlayerPrefs.SetString("cdDate", savedDate);
            PlayerPrefs.SetFloat("cdTime", savedTime);
            var go = new GameObject("CountDown");
            var cd = go.AddComponent<CountDownScript>();
            cd.PlayerPrefsDataName = "cdDate";
            cd.PlayerPrefsTimeName = "cdTime";
            cd.CountDownText = new GameObject("Text").AddComponent<Text>();
            cd.concealObj = conceal;
            // The lambda forwards the end of the countdown to the caller's counter.
            cd.handler = () => done();
            return cd;
        }

        [Fact]
        public void CountDownResumesTheSavedWaitTheSameDayAndEndsItAfterADayChange()
        {
            TestEngine.Fresh();
            int ends = 0;
            var conceal = new GameObject("Conceal");
            // A start four seconds back on today's date must resume the running wait rather than
            // begin a new one.
            CountDownScript cd = CountDown(DateTime.Now.ToShortDateString(), NowSeconds() - 4, conceal, () => ends++);
            EngineLoop.Step(0.5f);
            // Dropping the first three characters removes the minutes and the colon, leaving the
            // seconds to parse.
            Assert.InRange(int.Parse(cd.CountDownText.text.Substring(3)), 4, 6); // 6 left, less the clock's ticks meanwhile
            Assert.True(conceal.activeSelf);
            // Twelve more steps of 0.5 run past the end. The text must read 00:00, the concealing
            // object must be hidden, and the handler must have run once.
            EngineLoop.Run(12, 0.5f);
            Assert.Equal("00:00", cd.CountDownText.text);
            Assert.False(conceal.activeSelf);
            Assert.Equal(1, ends);

            // Saved yesterday at this very second: the wait does not carry over into a new day.
            TestEngine.Fresh();
            conceal = new GameObject("Conceal");
            // Only the date differs from now, yet the wait must end on the first frame, bringing
            // the handler count to 2.
            cd = CountDown(DateTime.Now.AddDays(-1).ToShortDateString(), NowSeconds(), conceal, () => ends++);
            EngineLoop.Step();
            Assert.Equal("00:00", cd.CountDownText.text);
            Assert.False(conceal.activeSelf);
            Assert.Equal(2, ends);
        }
    
        [Fact]
        public void TimeFieldsShowTwoDigitsAndTurnAnOutOfRangeValueToZero()
        {
            TestEngine.Fresh();
            var format = new GameObject("Hour").AddComponent<UITimeFormat>();
            format.inputField = format.gameObject.AddComponent<InputField>();
            // HourEdit pads 7 to 07 and turns 24, outside 0–23, into 00. MinEdit keeps 59 and
            // turns 60 into 00.
            format.inputField.text = "7";
            format.HourEdit();
            Assert.Equal("07", format.inputField.text);
            format.inputField.text = "24";
            format.HourEdit();
            Assert.Equal("00", format.inputField.text);
            format.inputField.text = "59";
            format.MinEdit();
            Assert.Equal("59", format.inputField.text);
            format.inputField.text = "60";
            format.MinEdit();
            Assert.Equal("00", format.inputField.text);
        }

        /// <summary>The panel as CreatePanel leaves it under UIRoot (the prefabs are not in the repo).</summary>
        static T OpenedPanel<T>(string name) where T : Component
        {
            if (GameManager.Instance == null) new GameObject("GameManager").AddComponent<GameManager>();
            // The leading slash matches only a root-level UIRoot, and one made by an earlier call
            // in the same test is reused.
            GameObject root = GameObject.Find("/UIRoot") ?? new GameObject("UIRoot");
            var panel = new GameObject(name);
            panel.transform.SetParent(root.transform);
            return panel.AddComponent<T>();
        }

        static Button Press(Button[] buttons, int digit)
        {
            // The button index is the digit pressed; invoking onClick runs its listeners.
            buttons[digit].onClick.Invoke();
            return buttons[digit];
        }

        [Fact]
        public void LockOpensOnlyWhenTheShownNumeralsAreTappedInOrder()
        {
            TestEngine.Fresh();
            TestEngine.TapScene();
            UILock ui = OpenedPanel<UILock>("UILock");
            ui.panelObj = new GameObject("Panel");
            ui.textArray = Enumerable.Range(0, 3).Select(i => new GameObject("Num" + i).AddComponent<Text>()).ToArray();
            ui.buttonArray = Enumerable.Range(0, 10).Select(i => new GameObject("Button" + i).AddComponent<Button>()).ToArray();
            // The argument names the panel to open after unlocking; after the next frame the three
            // texts must show numerals.
            UILock.OpenUI(new object[] { "UI/Next/UINext" });
            int unlocked = 0;
            MessageDispatcher.AddListener(Events.UI_LOCK_SUCCESS, m => unlocked++);
            EngineLoop.Step();

            // Each numeral's position in this string is its digit, so IndexOf turns the shown text
            // into 0 to 9. A -1 means the text is none of the ten.
            const string numerals = "零壹贰叁肆伍陆柒捌玖";
            int[] digits = ui.textArray.Select(t => numerals.IndexOf(t.text)).ToArray();
            Assert.DoesNotContain(-1, digits);
            // (d + 1) % 10 is always a different digit; for example 9 gives 0. A wrong press must
            // not turn the first numeral green.
            Press(ui.buttonArray, (digits[0] + 1) % 10);
            Assert.NotEqual(Color.green, ui.textArray[0].color);
            Press(ui.buttonArray, digits[0]);
            // A wrong press before the right one for the second numeral does not undo the first,
            // so two greens and a white remain.
            Press(ui.buttonArray, (digits[1] + 1) % 10);
            Press(ui.buttonArray, digits[1]);
            Assert.Equal(new[] { Color.green, Color.green, Color.white }, ui.textArray.Select(t => t.color));
            Press(ui.buttonArray, digits[2]);
            // The unlock message is not sent on the last press itself but within the next 20
            // frames. After that, the lock panel is gone from UIRoot.
            Assert.Equal(0, unlocked);
            EngineLoop.Run(20);
            Assert.Equal(1, unlocked);
            Assert.Null(GameObject.Find("/UIRoot/UILock"));
        }

        static UIRest RestPanel()
        {
            UIRest rest = OpenedPanel<UIRest>("UIRest");
            rest.CloseBtn = rest.gameObject.AddComponent<Button>();
            rest.imageFengChe = new GameObject("FengChe").AddComponent<Image>();
            rest.textHourMin = new GameObject("HourMin").AddComponent<Text>();
            rest.uibaseParams = new object[] { 120 };
            return rest;
        }

        [Fact]
        public void StudyTimeAsksForARestAfterTheSavedIntervalAndCountsAgainWhenTheRestIsOver()
        {
            TestEngine.Fresh();
            int now = NowSeconds();
            // The sleep window lies one to two hours ahead, wrapped past midnight by % 86400, so
            // now stays outside it. For example, now 84000 gives a start of 1200.
            SettingConst.SetSleepTimeStartSeconds((now + 3600) % 86400);
            SettingConst.SetSleepTimeEndSeconds((now + 7200) % 86400);
            // The saved study interval of 1 must show up as sleepInterval after the first frame.
            PlayerPrefs.SetInt(SettingConst.STUDYINTERVAL, 1);
            UIRest rest = RestPanel();
            UIStudyTime study = new GameObject("GameMain").AddComponent<UIStudyTime>();
            EngineLoop.Step();
            Assert.Equal(1, study.sleepInterval);
            Assert.True(UIRest.Instance == null);

            // Sleeping 1.1 s of wall time lets the interval pass. The next frame must open the
            // rest panel with its 120 parameter intact and mark counting as stopped with -1.
            System.Threading.Thread.Sleep(1100);
            EngineLoop.Step();
            Assert.Same(rest, UIRest.Instance);
            Assert.Equal(120, (int)rest.uibaseParams[0]);
            Assert.Equal(-1, study.sleepInterval);

            // The end-of-rest message must restart counting at the saved interval of 1.
            MessageDispatcher.SendMessage(Events.REST_TIME_OVER);
            EngineLoop.Step();
            Assert.Equal(1, study.sleepInterval);
        }

        [Fact]
        public void StudyTimeOpensTheSleepScreenInsideTheSavedSleepWindowAndStopsCounting()
        {
            TestEngine.Fresh();
            int now = NowSeconds();
            // a sleep window over midnight (its start later in the day than its end) that holds now
            bool afternoon = now >= 12 * 3600;
            // In the afternoon the window starts 600 s ago and ends 600 s after midnight. In the
            // morning it starts 600 s before midnight and ends 600 s from now. Either way the
            // start exceeds the end and now lies inside.
            SettingConst.SetSleepTimeStartSeconds(afternoon ? now - 600 : 86400 - 600);
            SettingConst.SetSleepTimeEndSeconds(afternoon ? 600 : now + 600);
            PlayerPrefs.SetInt(SettingConst.STUDYINTERVAL, 1);
            UISleep sleep = OpenedPanel<UISleep>("UISleep");
            sleep.buttonRoleCenter = sleep.gameObject.AddComponent<Button>();
            UIStudyTime study = new GameObject("GameMain").AddComponent<UIStudyTime>();
            EngineLoop.Step();
            // Inside the window the first frame opens the sleep panel. After the interval passes,
            // sleepInterval is still 1, showing the study count did not run.
            Assert.Same(sleep, UISleep.Instance);

            System.Threading.Thread.Sleep(1100);
            EngineLoop.Step();
            Assert.Equal(1, study.sleepInterval);
        }
    

        [Fact]
        public void APanelMadeFromALiveLockDropsInItsOwnPanelAndPointsAtItsOwnNumerals()
        {
            TestEngine.Fresh();
            var live = new GameObject("UILock");
            var drop = new GameObject("Panel");
            drop.transform.SetParent(live.transform);
            // The lock's drop panel starts 400 units above its parent's origin.
            drop.transform.localPosition = new Vector3(0f, 400f, 0f);
            UILock lockUI = live.AddComponent<UILock>();
            lockUI.panelObj = drop;
            lockUI.buttonArray = new Button[0];
            lockUI.textArray = Enumerable.Range(0, 3).Select(i => new GameObject("Num" + i).AddComponent<Text>()).ToArray();
            foreach (Text t in lockUI.textArray) t.transform.SetParent(drop.transform);
            EngineLoop.Step();

            // The copy is made from the already started live lock, not from a prefab.
            GameObject copy = new GameObject("PanelManager").AddComponent<PanelManager>().CreatePanel(live);
            EngineLoop.Run(40);

            // After forty frames the copy's panelObj must be its own object, moved to local
            // origin, and the numerals must hang under it rather than under the live lock's panel.
            Transform copyDrop = copy.GetComponent<UILock>().panelObj.transform;
            Assert.NotSame(drop.transform, copyDrop);
            Assert.True(copyDrop.localPosition.magnitude < 0.01f);
            Assert.All(copy.GetComponent<UILock>().textArray, t => Assert.Same(copyDrop, t.transform.parent));
        }

        [Fact]
        public void EscapeOpensTheLeavePromptWhoseOkQuits()
        {
            TestEngine.Fresh();
            Program.Start(1);
            var prefab = new GameObject("UIMessage");
            UIMessage message = prefab.AddComponent<UIMessage>();
            message.text = new GameObject("Text").AddComponent<Text>();
            message.text.transform.SetParent(prefab.transform);
            Resources.AddPrefab("UI/Message/UIMessage", prefab);

            // Escape on one frame must open the UIMessage prefab under UIRoot with the leave
            // question. The quit request may only be set when OK is clicked.
            Input.PressKey(KeyCode.Escape);
            EngineLoop.Step();
            UIMessage prompt = GameObject.Find("/UIRoot/UIMessage").GetComponent<UIMessage>();
            Assert.Equal("确认离开吗？", prompt.text.text);
            Assert.False(EngineLoop.QuitRequested);
            prompt.clickOK();

            Assert.True(EngineLoop.QuitRequested);
        }
    }
}
