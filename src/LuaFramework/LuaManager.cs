/*
 * Owns one Lua state and the C# calls made on it. Awake builds the state, opens native libraries
 * (cjson included, plus luasocket and the debugger when flagged), binds C# types, initialises
 * delegates and registers coroutine support. InitStart must follow Awake: it adds development
 * search paths, starts the state and attaches a LuaLooper holding it. The other methods forward
 * script runs, function lookups and garbage collection to the state, and Close tears both down.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using System;
using LuaFramework;

namespace LuaFramework {
    public class LuaManager : Manager {
        [NoToLuaAttribute]
        LuaState lua;
        private LuaLoader loader;
        private LuaLooper loop = null;
        protected LuaFunction levelLoaded;

        void Awake() {
            UnityEngine.Debug.Log(string.Format("LuaManager  Awake01 begin {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            loader = new LuaLoader();
            lua = new LuaState();
            this.OpenLibs();
            // OpenCJson leaves the _LOADED table on the stack; resetting the top to 0 drops it
            // before binding starts.
            lua.LuaSetTop(0);
            UnityEngine.Debug.Log(string.Format("LuaManager  Awake01 end {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));

            UnityEngine.Debug.Log(string.Format("LuaManager  Awake02 begin {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            LuaBinder.Bind(lua);
            UnityEngine.Debug.Log(string.Format("LuaManager  Awake02 end {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));

            UnityEngine.Debug.Log(string.Format("LuaManager  Awake03 begin {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            DelegateFactory.Init();
            UnityEngine.Debug.Log(string.Format("LuaManager  Awake03 end {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            LuaCoroutine.Register(lua, this);
        }

        [NoToLuaAttribute]
        public void InitStart() {
            this.InitLuaPath();
            lua.Start();
            this.StartLooper();
        }

        void StartLooper() {
            loop = gameObject.AddComponent<LuaLooper>();
            loop.luaState = lua;
        }

        protected void OpenCJson() {
            // Pushes the registry's _LOADED table; each LuaSetField(-2, ...) then stores the value
            // the preceding OpenLibs left on top into it, so require("cjson") and
            // require("cjson.safe") find the modules already loaded.
            lua.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
            lua.OpenLibs(LuaDLL.luaopen_cjson);
            lua.LuaSetField(-2, "cjson");

            lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
            lua.LuaSetField(-2, "cjson.safe");
        }

        void OpenLibs() {
            lua.OpenLibs(LuaDLL.luaopen_pb);
            lua.OpenLibs(LuaDLL.luaopen_lpeg);
            lua.OpenLibs(LuaDLL.luaopen_bit);
            lua.OpenLibs(LuaDLL.luaopen_socket_core);

            this.OpenCJson();
            // OpenLuaSocket sets openLuaSocket, and OpenZbsDebugger opens sockets only while it is
            // false, so the preload is registered once even with both flags on.
            if (LuaConst.openLuaSocket) {
                OpenLuaSocket();
            }

            if (LuaConst.openLuaDebugger) {
                OpenZbsDebugger(AppConst.DebugServerIp);
            }
        }

        [NoToLuaAttribute]
        public void InitLuaPath() {
            // Outside development mode no search path is added here.
            if (AppConst.DevelopMode) {
                lua.AddSearchPath(Application.dataPath + "/_LuaFramework/Lua");
                lua.AddSearchPath(Application.dataPath + "/_LuaFramework/ToLua/Lua");
                lua.AddSearchPath(Application.dataPath + "/_Scripts/Lua");
            }
        }

        [NoToLuaAttribute]
        public void DoFile(string filename) {
            lua.DoFile(filename);
        }

        [NoToLuaAttribute]
        public T DoFile<T>(string filename) {
            return lua.DoFile<T>(filename);
        }

        [NoToLuaAttribute]
        public void DoString(string chunk, string chunkName) {
            lua.DoString(chunk, chunkName);
        }

        [NoToLuaAttribute]
        public T DoString<T>(string chunk, string chunkName) {
            return lua.DoString<T>(chunk, chunkName);
        }

        [NoToLuaAttribute]
        public object[] CallFunction(string funcName, params object[] args) {
            LuaFunction func = lua.GetFunction(funcName, true);
            // A missing function gives null instead of a result array; otherwise LazyCall runs it
            // with args and returns its results.
            if (func != null) return func.LazyCall(args);
            return null;
        }

        [NoToLuaAttribute]
        public LuaFunction GetFunction(string funcName) {
            LuaFunction func = lua.GetFunction(funcName, true);
            return func;
        }

        [NoToLuaAttribute]
        public void LuaGC() {
            lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT, 0);
        }

        [NoToLuaAttribute]
        public void Close() {
            // The looper holds the state, so it is destroyed before the state is disposed; all
            // three fields are nulled afterwards.
            loop.Destroy();
            loop = null;

            lua.Dispose();
            lua = null;
            loader = null;
        }

        [NoToLuaAttribute]
        public void OpenZbsDebugger(string ip = "localhost") {
            // Opens luasocket only if it is not yet open, then sets the Lua global DebugServerIp
            // to ip in single quotes.
            if (!LuaConst.openLuaSocket) {
                OpenLuaSocket();
            }

            lua.LuaDoString(string.Format("DebugServerIp = '{0}'", ip), "@LuaStatePtr.cs");//令BreakInfoFun函数中的chunkname被截取后为空字符串，从而触发“if info.source == chunkname then info目标文件=远程路径 end”
        }  

        /// <summary>
        /// Marked MonoPInvokeCallback so native code can call these static openers under
        /// ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int LuaOpen_Socket_Core(IntPtr L) {
            return LuaDLL.luaopen_socket_core(L);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int LuaOpen_Mime_Core(IntPtr L) {
            return LuaDLL.luaopen_mime_core(L);
        }

        /// <summary>
        /// 运行luasocket
        /// </summary>
        protected void OpenLuaSocket() {
            // Setting the flag first tells OpenZbsDebugger not to repeat this; both openers become
            // preload entries, so require runs them on first use.
            LuaConst.openLuaSocket = true;

            lua.BeginPreLoad();
            lua.RegFunction("socket.core", LuaOpen_Socket_Core);
            lua.RegFunction("mime.core", LuaOpen_Mime_Core);
            lua.EndPreLoad();
        }

        [NoToLuaAttribute]
        public LuaState GetLuaState()
        {
            return this.lua;
        }


        [NoToLuaAttribute]
        public IEnumerator OnLoadPreType(System.Action handler = null)
        {
            // Loads each preloaded module's type, yielding a frame after every second one: with 5
            // entries it yields after the 2nd and 4th, and the 5th loads in the frame where the
            // handler runs.
            int num = 0;
            var luaPre = this.lua.GetPreModule();
            foreach (var entry in luaPre)
            {
                Debug.Log("===" + entry.Key);
                ToLua.LoadPreType(this.lua.GetL(), entry.Key);

                num++;
                if (num % 2 == 0)
                {
                    yield return null;
                }
            }
            if (handler != null)
            {
                handler();
            }
        }

    }
}
