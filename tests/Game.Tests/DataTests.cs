/*
 * Checks data the game loads at start: rows of the Item table found by a field value, language
 * text passed on to task records, the daily star count, and the saved study interval. Most tests
 * first call Program.Start(0). Each reads results back through the managers' public calls or
 * PlayerPrefs.
 */
using System.Collections;
using LuaFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void ItemTableFindsARowByFieldAndValueAndNothingForAnUnknownValue()
        {
            TestEngine.Fresh();
            Program.Start(0);
            DataManager.Instance.LoadAllDataFromJson();

            Hashtable row = DataManager.Instance.GetData("Item", "name", "keting_jimu");
            // Numbers from the table come back as double, so the id is 2.0, not 2.
            Assert.Equal(2.0, row["id"]);
            Assert.Equal("Sounds/sharesound/ok_jixunuli", ((ArrayList)row["sound_ok"])[0]);
            // Looking the row up by id gives the very same Hashtable.
            Assert.Same(row, DataManager.Instance.GetData("Item", "id", 2.0));
            Assert.Null(DataManager.Instance.GetData("Item", "name", "no_such_item"));
        }

        /// <summary>A task record that shows its name through Language in the language it is handed.</summary>
        class NamedRecord : TaskRecord
        {
            /// <summary>
            /// Inline JSON with the fields handed to TaskRecord's constructor.
            /// </summary>
            public NamedRecord() : base(LitJson.JsonMapper.ToObject(
                "{\"id\":1000001,\"type\":1,\"iconArr\":[\"icon\"],\"prefab\":\"\",\"scene\":\"\",\"sound\":\"\",\"trigger\":\"\"}")) { }

            public override void ChangeLanguage(string lang) { name = Language.GetLangData("task_1001_name", lang); }
        }

        [Fact]
        public void LanguageChangeReachesEveryTaskRecordThroughTaskManager()
        {
            TestEngine.Fresh();
            Program.Start(0);
            Language.SetCurLang(Language.zhcn);
            Assert.Equal("整理袜子", Language.GetLangData("task_1001_name", Language.GetCurLang()));
            Assert.NotNull(TaskManager.Instance);
            var record = new NamedRecord();
            TaskManager.taskRecordList.Add(record);

            Language.SetCurLang(Language.zhtw);
            // The record is removed right after the change but already holds the zhtw text. So
            // SetCurLang passes the language on to every listed record at once.
            TaskManager.taskRecordList.Remove(record);

            Assert.Equal("整理襪子", record.name);
            Assert.Equal("整理襪子", Language.GetLangData("task_1001_name", Language.GetCurLang()));
            // An unknown id gives an empty string, not null.
            Assert.Equal(string.Empty, Language.GetLangData("no_such_id", Language.GetCurLang()));
        }

        [Fact]
        public void EachFinishedGroupOfTheDayAddsTheStarsOfItsRowAndANewDayStartsAgain()
        {
            TestEngine.Fresh();
            Program.Start(0);
            GameManager.Instance.gameObject.AddComponent<LuaManager>().InitStart();
            LuaHelper.GetLuaManager().DoString(
                "UserInterfaceForCSharp = { stars = 0 }\n" +
                "function UserInterfaceForCSharp.AddStarNum(n) UserInterfaceForCSharp.stars = UserInterfaceForCSharp.stars + n end\n" +
                "function UserInterfaceForCSharp.GetStarNum() return UserInterfaceForCSharp.stars end", "DataTests");
            StarsManager stars = StarsManager.Instance;
            // Setting the stored day to yesterday makes the first finished group start a new day's
            // count.
            PlayerPrefs.SetInt("TODAY_DATE_FOR_STARS", System.DateTime.Now.Date.DayOfYear - 1);

            for (int i = 0; i < 4; i++)
                com.ootii.Messages.MessageDispatcher.SendMessage(Events.ONE_GROUP_TASK_FINISHED);

            Assert.Equal(4, stars.GetTodayFinishedGroupTaskCount());
            // The four groups add 3, 2, 1 and 1 stars, 7 in total.
            Assert.Equal(3 + 2 + 1 + 1, stars.GetTotalStarsCount());
            PlayerPrefs.SetInt("TODAY_DATE_FOR_STARS", System.DateTime.Now.Date.DayOfYear - 1);
            // Moving the stored day back again makes today's count read 0.
            Assert.Equal(0, stars.GetTodayFinishedGroupTaskCount());
        }

        [Fact]
        public void StudyIntervalChoiceIsSavedAsItsSecondsAndReadBackAsThatChoice()
        {
            TestEngine.Fresh();
            // With nothing saved, the choice reads as index 2.
            Assert.Equal(2, SettingConst.GetStudyIntervalIndex());
            SettingConst.SetStudyInterval(1);
            // The stored value is the constant STUDYINTERVAL_20_MIN, not the index 1.
            Assert.Equal(SettingConst.STUDYINTERVAL_20_MIN, PlayerPrefs.GetInt(SettingConst.STUDYINTERVAL));
            Assert.Equal(1, SettingConst.GetStudyIntervalIndex());
        }
    }
}
