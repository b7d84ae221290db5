// ToLua stand-in (not ToLua's code): the frame hooks and coroutine waits that tie Lua to the engine's
// frame loop. LuaLooper calls the global Lua functions Update(deltaTime, unscaledDeltaTime) and
// LateUpdate() each frame when a script defines them; LuaCoroutine gives scripts WaitForSeconds,
// WaitForEndOfFrame and Yield, which suspend the running Lua coroutine and resume it from an engine
// coroutine.
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState = null;

        void CallGlobal(string name, params object[] args)
        {
            if (luaState == null) return;
            LuaFunction func = luaState.GetFunction(name, false);
            if (func == null) return;
            try
            {
                func.LazyCall(args);
            }
            catch (LuaException e)
            {
                Debug.LogError(e.Message);
            }
            finally
            {
                func.Dispose();
            }
        }

        void Update() { CallGlobal("Update", Time.deltaTime, Time.unscaledDeltaTime); }
        void LateUpdate() { CallGlobal("LateUpdate"); }

        public void Destroy()
        {
            luaState = null;
            UnityEngine.Object.Destroy(this);
        }
    }

    public static class LuaCoroutine
    {
        const string Waits = @"
local wait = ...
function WaitForSeconds(t) wait(coroutine.running(), t) return coroutine.yield() end
function WaitForEndOfFrame() wait(coroutine.running(), -1) return coroutine.yield() end
function Yield(v) wait(coroutine.running(), 0) return coroutine.yield(v) end
return function(co)
  local ok, err = coroutine.resume(co)
  if not ok then error(err, 0) end
end
";

        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
            LuaFunction resume = null;
            state.PushFunction(L =>
            {
                var l = LuaState.K(L);
                l.PushCopy(1);
                var thread = new LuaThreadRef(l.Ref(KeraLua.LuaRegistry.Index), state);
                float seconds = (float)l.ToNumber(2);
                behaviour.StartCoroutine(Resume(thread, seconds, resume));
                return 0;
            });
            var lua = state.lua;
            lua.LoadString(Waits, "=LuaCoroutine");
            lua.Insert(-2);
            state.Call(1, 1);
            resume = new LuaFunction(lua.Ref(KeraLua.LuaRegistry.Index), state);
        }

        static IEnumerator Resume(LuaThreadRef thread, float seconds, LuaFunction resume)
        {
            if (seconds > 0) yield return new WaitForSeconds(seconds);
            else if (seconds < 0) yield return new WaitForEndOfFrame();
            else yield return null;
            try
            {
                resume.Call(thread);
            }
            catch (LuaException e)
            {
                Debug.LogError(e.Message);
            }
            finally
            {
                thread.Dispose();
            }
        }

        class LuaThreadRef : LuaBaseRef
        {
            public LuaThreadRef(int reference, LuaState state) : base(reference, state) { }
        }
    }
}
