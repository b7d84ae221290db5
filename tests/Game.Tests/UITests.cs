using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UITests
    {
        static int NowSeconds() { DateTime n = DateTime.Now; return n.Hour * 3600 + n.Minute * 60 + n.Second; }

        static CountDownScript CountDown(string savedDate, float savedTime, GameObject conceal, Action done)
        {
            PlayerPrefs.SetString("cdDate", savedDate);
            PlayerPrefs.SetFloat("cdTime", savedTime);
            var go = new GameObject("CountDown");
            var cd = go.AddComponent<CountDownScript>();
            cd.PlayerPrefsDataName = "cdDate";
            cd.PlayerPrefsTimeName = "cdTime";
            cd.CountDownText = new GameObject("Text").AddComponent<Text>();
            cd.concealObj = conceal;
            cd.handler = () => done();
            return cd;
        }

        [Fact]
        public void CountDownResumesTheSavedWaitTheSameDayAndEndsItAfterADayChange()
        {
            TestEngine.Fresh();
            int ends = 0;
            var conceal = new GameObject("Conceal");
            CountDownScript cd = CountDown(DateTime.Now.ToShortDateString(), NowSeconds() - 4, conceal, () => ends++);
            EngineLoop.Step(0.5f);
            Assert.Equal("00:06", cd.CountDownText.text);
            Assert.True(conceal.activeSelf);
            EngineLoop.Run(12, 0.5f);
            Assert.Equal("00:00", cd.CountDownText.text);
            Assert.False(conceal.activeSelf);
            Assert.Equal(1, ends);

            // Saved yesterday at this very second: the wait does not carry over into a new day.
            TestEngine.Fresh();
            conceal = new GameObject("Conceal");
            cd = CountDown(DateTime.Now.AddDays(-1).ToShortDateString(), NowSeconds(), conceal, () => ends++);
            EngineLoop.Step();
            Assert.Equal("00:00", cd.CountDownText.text);
            Assert.False(conceal.activeSelf);
            Assert.Equal(2, ends);
        }
    }
}
