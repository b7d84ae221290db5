using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void SettingsKeepTheirDefaultsUntilSetAndSurviveARestart()
        {
            TestEngine.Fresh();
            Assert.Equal(2, SettingConst.GetStudyIntervalIndex());
            Assert.Equal(23 * 3600, SettingConst.GetSleepTimeStartSeconds());
            Assert.Equal(6 * 3600, SettingConst.GetSleepTimeEndSeconds());
            Assert.True(SettingConst.GetMusicSwitch());

            SettingConst.SetStudyInterval(0);
            SettingConst.SetSleepTimeStartSeconds(21 * 3600);
            SettingConst.SetSleepTimeEndSeconds(7 * 3600);
            SettingConst.SetMusicSwitch(false);
            SettingConst.SetAudioSwitch(false);
            TestEngine.Restart();

            Assert.Equal(0, SettingConst.GetStudyIntervalIndex());
            Assert.Equal(21 * 3600, SettingConst.GetSleepTimeStartSeconds());
            Assert.Equal(7 * 3600, SettingConst.GetSleepTimeEndSeconds());
            Assert.False(SettingConst.GetMusicSwitch());
            Assert.False(SettingConst.GetAudioSwitch());
        }
    }
}
