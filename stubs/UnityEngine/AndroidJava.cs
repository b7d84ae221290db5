// Engine stand-in (not Unity's code): the Android bridge. No Java runs here; the device answers as one with
// nothing installed and nobody signed in: the game's native event bridge (com.nativecall.Event.SendEvent)
// answers {"ret":false} (an app id query: an empty appId), and a request that names a reply object
// (nodeName, funName) gets {"ret":false} sent to it in the next frame, as UnitySendMessage would.
using System;
using System.Text.Json;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) { }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "com.nativecall.Event" && methodName == "SendEvent" && typeof(T) == typeof(string))
                return (T)(object)SendEvent((string)args[0], (string)args[1]);
            return default(T);
        }

        static string SendEvent(string eventId, string eventData)
        {
            if (eventId.EndsWith("_ASynID") && eventData.StartsWith("{"))
            {
                JsonElement js = JsonDocument.Parse(eventData).RootElement;
                JsonElement node, fun;
                if (js.TryGetProperty("nodeName", out node) && js.TryGetProperty("funName", out fun))
                {
                    Action reply = null;
                    reply = () =>
                    {
                        EngineLoop.FrameStarted -= reply;
                        GameObject go = GameObject.Find(node.GetString());
                        if (go != null) go.SendMessage(fun.GetString(), "{\"ret\":false}");
                    };
                    EngineLoop.FrameStarted += reply;
                }
                return string.Empty;
            }
            return eventId.Contains("AppID") ? "{\"appId\":\"\"}" : "{\"ret\":false}";
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
