using System;
using System.Globalization;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NetworkTests
    {
        /// <summary>Runs frames (with real time passing for the replies) until done or five seconds are over.</summary>
        static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 1000 && !done(); i++) { EngineLoop.Step(); Thread.Sleep(5); }
        }

        [Fact]
        public void MyHttpClientReportsTheBodyOfASuccessAndTheErrorOfARefusedConnection()
        {
            TestEngine.Fresh();
            string refused;
            using (var gone = new GameServer()) refused = gone.Url;
            using (var server = new GameServer())
            {
                string[] ok = null, failed = null;
                MyHttpClient.Post(server.Url + "/user/login", "{\"userId\":\"u7\"}", (err, body) => ok = new[] { err, body });
                MyHttpClient.Post(refused + "/user/login", "{}", (err, body) => failed = new[] { err, body });
                RunUntil(() => ok != null && failed != null);

                Assert.Equal("", ok[0]);
                Assert.Equal("u7", LitJson.JsonMapper.ToObject<UserLoginResponse>(ok[1]).userId);
                Assert.NotEmpty(failed[0]);
                Assert.Equal("{}", failed[1]);
            }
        }

        [Fact]
        public void TimeManagementParsesTheServiceAnswerIntoDateAndTime()
        {
            TestEngine.Fresh();
            using (var server = new TimeServer())
            {
                TimeManagement.timeServiceURL = server.Url;
                var tm = new GameObject("Time").AddComponent<TimeManagement>();
                RunUntil(() => tm.year != "0");

                DateTime got = DateTime.ParseExact(string.Join(" ", tm.year, tm.mouth, tm.day, tm.hour, tm.min, tm.sec),
                    "yyyy MM dd HH mm ss", CultureInfo.InvariantCulture);
                Assert.InRange((DateTime.Now - got).TotalSeconds, 0, 10);
            }
        }
    }
}
