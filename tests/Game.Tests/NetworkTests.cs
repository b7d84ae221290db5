/*
 * Exercises the HTTP and service code against local servers. A GameServer or TimeServer runs
 * inside a using block, and its Url is written into the static base URL that HttpUtils or
 * TimeManagement reads. Requests go out while RunUntil steps frames, so replies can be delivered
 * on the main loop. Replies reach the tests through PacketHandler's op-to-callback registry,
 * MyHttpClient's (error, body) callback, a Lua component or public fields. Static registrations
 * and log hooks are removed before asserting, so a failing assertion does not leave them behind
 * for later tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using LuaFramework;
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
        public void PostApiHandsTheReplyToTheHandlerOfItsOpAndAFailedRequestToNone()
        {
            TestEngine.Fresh();
            Program.Start(1);
            using (var server = new GameServer())
            {
                HttpUtils.serverURL = server.Url;
                var got = new List<string>();
                string error = null;
                // One handler is registered for both ops, so the single entry in got shows the
                // failing op reached no handler at all.
                postcallback handler = (op, body) => got.Add(op + " " + body);
                // Errors logged through Application are caught to observe the failed request; the
                // assertion expects that text to begin with 404.
                Application.LogCallback log = (text, stack, type) => { if (type == LogType.Error) error = text; };
                PacketHandler.addOpCode(new[] { "/thirdaccount/bind", "/no/such/op" }, handler);
                Application.logMessageReceived += log;
                HttpUtils.postApi("/no/such/op", "{}");
                HttpUtils.postApi("/thirdaccount/bind", "{\"appid\":\"a1\"}");
                // Waits for both outcomes: the bind reply in got and the error log for the unknown
                // op.
                RunUntil(() => got.Count > 0 && error != null);
                Application.logMessageReceived -= log;
                PacketHandler.removeOpCode(new[] { "/thirdaccount/bind", "/no/such/op" }, handler);

                Assert.Single(got);
                Assert.StartsWith("/thirdaccount/bind {", got[0]);
                // Each entry is 'op body', so cutting at the first brace leaves the JSON body,
                // whose appid must echo the a1 that was sent.
                Assert.Equal("a1", LitJson.JsonMapper.ToObject<BindInfoResponse>(got[0].Substring(got[0].IndexOf('{'))).appid);
                Assert.StartsWith("404", error);
            }
        }

        [Fact]
        public void GetApiSendsTheDictionaryAsTheQueryString()
        {
            TestEngine.Fresh();
            Program.Start(1);
            using (var server = new GameServer())
            {
                HttpUtils.serverURL = server.Url;
                string reply = null;
                postcallback handler = (op, body) => reply = body;
                PacketHandler.addOpCode("/user/login", handler);
                // The two pairs travel as the query string. The reply carries userId back, so u2
                // shows the dictionary arrived.
                HttpUtils.GetApi("/user/login", new Dictionary<string, string> { { "appid", "a1" }, { "userId", "u2" } });
                RunUntil(() => reply != null);
                Assert.Equal("u2", LitJson.JsonMapper.ToObject<UserLoginResponse>(reply).userId);

                // a value with a space and an ampersand arrives whole
                reply = null;
                // Unescaped, the space and the ampersand would split 'Tom & Jerry' into another
                // parameter. Getting the value back whole shows it was encoded.
                HttpUtils.GetApi("/user/login", new Dictionary<string, string> { { "userId", "Tom & Jerry" } });
                RunUntil(() => reply != null);
                PacketHandler.removeOpCode("/user/login", handler);
                Assert.Equal("Tom & Jerry", LitJson.JsonMapper.ToObject<UserLoginResponse>(reply).userId);
            }
        }

        [Fact]
        public void MyHttpClientReportsTheBodyOfASuccessAndTheErrorOfARefusedConnection()
        {
            TestEngine.Fresh();
            string refused;
            // Disposing a server at once leaves a URL with nothing listening, so a post to it is
            // refused.
            using (var gone = new GameServer()) refused = gone.Url;
            using (var server = new GameServer())
            {
                string[] ok = null, failed = null;
                MyHttpClient.Post(server.Url + "/user/login", "{\"userId\":\"u7\"}", (err, body) => ok = new[] { err, body });
                MyHttpClient.Post(refused + "/user/login", "{}", (err, body) => failed = new[] { err, body });
                RunUntil(() => ok != null && failed != null);

                // On success the error string is empty rather than null. On failure it is
                // non-empty, and the body slot holds the posted '{}' instead of a reply.
                Assert.Equal("", ok[0]);
                Assert.Equal("u7", LitJson.JsonMapper.ToObject<UserLoginResponse>(ok[1]).userId);
                Assert.NotEmpty(failed[0]);
                Assert.Equal("{}", failed[1]);
            }
        }

        [Fact]
        public void APurchaseThroughEasyStoreKitComEndsUnpaid()
        {
            TestEngine.Fresh();
            Program.Start(1);
            LuaManager lua = LuaHelper.GetLuaManager();
            lua.DoString(@"
                Shop = {}
                Shop.__index = Shop
                function Shop.New(cls, go, params) return setmetatable({}, cls) end
                function Shop:TransactionPurchased(id) Shop.paid = id end
                function Shop:TransactionFailed(id, err) Shop.failed = id end", "test");
            // AddLuaComponent binds the Lua table Shop to the new GameObject, and Shop.New returns
            // the instance whose methods receive the store results. The frame step lets that
            // component start before the purchase.
            EasyStoreKitCom.AddLuaComponent(new GameObject("Shop"), "Shop", null);
            EngineLoop.Step();
            EasyStoreKitCom.BuyProductWithIdentifier("vip", 1);
            // Two frames let the purchase finish. Only TransactionFailed may run, so Shop.failed
            // holds the id and Shop.paid stays nil, which reads back as null.
            EngineLoop.Run(2);

            Assert.Equal("vip", lua.DoString<string>("return Shop.failed", "test"));
            Assert.Null(lua.DoString<string>("return Shop.paid", "test"));
        }

        [Fact]
        public void TimeManagementParsesTheServiceAnswerIntoDateAndTime()
        {
            TestEngine.Fresh();
            using (var server = new TimeServer())
            {
                TimeManagement.timeServiceURL = server.Url;
                var tm = new GameObject("Time").AddComponent<TimeManagement>();
                // year stays the string '0' until the service answer is parsed into the fields.
                RunUntil(() => tm.year != "0");

                // The month lives in the field named mouth. The parts are joined with spaces to
                // match the exact format, where every part but the year has two digits.
                DateTime got = DateTime.ParseExact(string.Join(" ", tm.year, tm.mouth, tm.day, tm.hour, tm.min, tm.sec),
                    "yyyy MM dd HH mm ss", CultureInfo.InvariantCulture);
                // The parsed moment must lie between now and ten seconds earlier, which leaves
                // room for the polling time.
                Assert.InRange((DateTime.Now - got).TotalSeconds, 0, 10);
            }
        }
    }
}
