// ToLua stand-in (not ToLua's code): the raw stack calls the generated wraps make, on KeraLua (real Lua 5.4).
// A C# function never raises a Lua error itself (a longjmp across managed frames would crash the
// runtime): luaL_throw and toluaL_exception leave an error marker as the function's results, and the Lua
// wrapper every C# function is registered behind (LuaState.PushFunction) raises the error from Lua.
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LuaInterface
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public enum LuaIndexes
    {
        LUA_REGISTRYINDEX = -1001000,
    }

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class Debugger
    {
        public static void Log(string message) { Debug.Log(message); }
        public static void Log(string format, params object[] args) { Debug.Log(string.Format(format, args)); }
    }

    public static class LuaDLL
    {
        // The marker a C# function returns in front of its error message (a light userdata no script can make).
        internal static readonly IntPtr ErrorMark = (IntPtr)0x70714C;

        public static int lua_gettop(IntPtr L) { return LuaState.K(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool value) { LuaState.K(L).PushBoolean(value); }
        public static void lua_pushinteger(IntPtr L, long n) { LuaState.K(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { LuaState.K(L).PushNumber(n); }
        public static void lua_pushstring(IntPtr L, string s) { var l = LuaState.K(L); if (s == null) l.PushNil(); else l.PushString(s); }
        public static bool lua_toboolean(IntPtr L, int idx) { return LuaState.K(L).ToBoolean(idx); }
        public static double lua_tonumber(IntPtr L, int idx) { return LuaState.K(L).ToNumber(idx); }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            var l = LuaState.K(L);
            if (!l.IsNumber(stackPos)) throw ArgError(l, stackPos, "number");
            return l.ToNumber(stackPos);
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            var l = LuaState.K(L);
            if (l.Type(stackPos) != KeraLua.LuaType.Boolean) throw ArgError(l, stackPos, "boolean");
            return l.ToBoolean(stackPos);
        }

        internal static LuaException ArgError(KeraLua.Lua l, int pos, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, l.TypeName(pos)));
        }

        // Leaves the error marker and the message as the results; the caller returns this count.
        public static int luaL_throw(IntPtr L, string message)
        {
            var l = LuaState.K(L);
            l.PushLightUserData(ErrorMark);
            l.PushString(message);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            return toluaL_exception(L, e, new object(), null);
        }

        // With no object to work on and a message given, the message says what was indexed on nil.
        public static int toluaL_exception(IntPtr L, Exception e, object obj, string msg = null)
        {
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string text = obj == null && msg != null ? msg : e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message;
            return luaL_throw(L, text);
        }

        // The native libraries ToLua links (protobuf, lpeg, bit, cjson, luasocket) are not part of KeraLua:
        // each opener here is a plain one that registers nothing, says so, and returns an empty library.
        public static int luaopen_pb(IntPtr L) { return EmptyLibrary(L, "pb"); }
        public static int luaopen_lpeg(IntPtr L) { return EmptyLibrary(L, "lpeg"); }
        public static int luaopen_bit(IntPtr L) { return EmptyLibrary(L, "bit"); }
        public static int luaopen_cjson(IntPtr L) { return EmptyLibrary(L, "cjson"); }
        public static int luaopen_cjson_safe(IntPtr L) { return EmptyLibrary(L, "cjson.safe"); }
        public static int luaopen_socket_core(IntPtr L) { return EmptyLibrary(L, "socket.core"); }
        public static int luaopen_mime_core(IntPtr L) { return EmptyLibrary(L, "mime.core"); }

        static int EmptyLibrary(IntPtr L, string name)
        {
            Debugger.Log("Lua library {0} is not available here (KeraLua has no {0}): opened empty", name);
            LuaState.K(L).NewTable();
            return 1;
        }
    }
}
