// ToLua stand-in (not ToLua's code): the frame hooks and coroutine waits that tie Lua to the engine's
// frame loop. LuaLooper calls the global Lua functions Update(deltaTime, unscaledDeltaTime) and
// LateUpdate() each frame when a script defines them; LuaCoroutine gives scripts WaitForSeconds,
// WaitForFixedUpdate, WaitForEndOfFrame and Yield, which suspend the running Lua coroutine and resume it
// from an engine coroutine, and StartCoroutine(func, ...) and StopCoroutine(co) (a stopped coroutine is
// not resumed again).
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
            if (func != null) CallLogged(func, func, args);
        }

        // Calls func, logs a Lua error, and disposes of used.
        internal static void CallLogged(LuaFunction func, LuaBaseRef used, params object[] args)
        {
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
                used.Dispose();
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
local waiting = setmetatable({}, {__mode = 'k'})
local function suspend(t, ...)
  local co = coroutine.running()
  waiting[co] = true
  wait(co, t)
  return coroutine.yield(...)
end
local function resume(co, ...)
  local ok, err = coroutine.resume(co, ...)
  if not ok then error(err, 0) end
end
function WaitForSeconds(t) return suspend(t) end
function WaitForFixedUpdate() return suspend(-2) end
function WaitForEndOfFrame() return suspend(-1) end
function Yield(v) return suspend(0, v) end
function StartCoroutine(f, ...)
  local co = coroutine.create(f)
  resume(co, ...)
  return co
end
function StopCoroutine(co) waiting[co] = nil end
return function(co)
  if not waiting[co] then return end
  waiting[co] = nil
  resume(co)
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
                double t = l.ToNumber(2);
                object wait = t > 0 ? new WaitForSeconds((float)t) : t == -1 ? new WaitForEndOfFrame() : t == -2 ? new WaitForFixedUpdate() : (object)null;
                behaviour.StartCoroutine(Resume(thread, wait, resume));
                return 0;
            });
            var lua = state.lua;
            lua.LoadString(Waits, "=LuaCoroutine");
            lua.Insert(-2);
            state.Call(1, 1);
            resume = new LuaFunction(lua.Ref(KeraLua.LuaRegistry.Index), state);
        }

        static IEnumerator Resume(LuaThreadRef thread, object wait, LuaFunction resume)
        {
            yield return wait;
            LuaLooper.CallLogged(resume, thread, thread);
        }

        class LuaThreadRef : LuaBaseRef
        {
            public LuaThreadRef(int reference, LuaState state) : base(reference, state) { }
        }
    }
}
