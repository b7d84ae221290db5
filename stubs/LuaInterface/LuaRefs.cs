// ToLua stand-in (not ToLua's code): C# handles on Lua functions and tables, kept in the Lua registry
// until disposed. Calls run in protected mode: a Lua error comes back as a LuaException with its traceback.
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        internal void Push(KeraLua.Lua l) { l.RawGetInteger(LuaRegistry.Index, reference); }

        public void Dispose()
        {
            if (luaState != null && luaState.lua != null && reference > 0) luaState.lua.Unref(LuaRegistry.Index, reference);
            reference = 0;
            luaState = null;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        // Calls the function with the given arguments and returns all its results.
        public object[] LazyCall(params object[] args)
        {
            if (luaState == null) throw new LuaException("the Lua function has been disposed");
            var l = luaState.lua;
            int top = l.GetTop();
            Push(l);
            args = args ?? new object[0];
            foreach (object a in args) luaState.translator.Push(l, a);
            int n = luaState.Call(args.Length, -1);
            object[] results = new object[n];
            for (int i = 0; i < n; i++) results[i] = luaState.translator.ToObject(l, top + 1 + i);
            l.SetTop(top);
            return results;
        }

        public void Call<T1>(T1 a1) { LazyCall(a1); }
        public void Call<T1, T2>(T1 a1, T2 a2) { LazyCall(a1, a2); }
        public void Call<T1, T2, T3>(T1 a1, T2 a2, T3 a3) { LazyCall(a1, a2, a3); }

        public R Invoke<R>() { return First<R>(LazyCall()); }
        public R Invoke<T1, R>(T1 a1) { return First<R>(LazyCall(a1)); }
        public R Invoke<T1, T2, R>(T1 a1, T2 a2) { return First<R>(LazyCall(a1, a2)); }
        public R Invoke<T1, T2, T3, R>(T1 a1, T2 a2, T3 a3) { return First<R>(LazyCall(a1, a2, a3)); }

        static R First<R>(object[] results)
        {
            return results.Length == 0 ? default(R) : (R)ObjectTranslator.ChangeType(results[0], typeof(R));
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }

        // A read follows __index (so a class's methods are found through an instance's metatable); a write is raw.
        public object this[string key]
        {
            get
            {
                var l = luaState.lua;
                Push(l);
                l.PushString(key);
                l.GetTable(-2);
                object value = luaState.translator.ToObject(l, -1);
                l.Pop(2);
                return value;
            }
            set
            {
                var l = luaState.lua;
                Push(l);
                l.PushString(key);
                luaState.translator.Push(l, value);
                l.RawSet(-3);
                l.Pop(1);
            }
        }

        public LuaFunction GetLuaFunction(string name)
        {
            object value = this[name];
            if (value is LuaFunction f) return f;
            (value as LuaBaseRef)?.Dispose();
            return null;
        }

        public string GetStringField(string name)
        {
            object value = this[name];
            (value as LuaBaseRef)?.Dispose();
            return value as string;
        }

        // The values at 1..n, the array part as Lua's length operator sees it.
        public object[] ToArray()
        {
            var l = luaState.lua;
            Push(l);
            int n = (int)l.RawLen(-1);
            var items = new List<object>();
            for (int i = 1; i <= n; i++)
            {
                l.RawGetInteger(-1, i);
                items.Add(luaState.translator.ToObject(l, -1));
                l.Pop(1);
            }
            l.Pop(1);
            return items.ToArray();
        }
    }
}
