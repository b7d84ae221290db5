// ToLua stand-in (not ToLua's code): the Lua function and table handles, as far as the LuaFramework's loaders
// hand them on. Only a LuaState makes them, so until the Lua stand-in (issue 4) lands none exists at run time.
using System;

namespace LuaInterface
{
    public class LuaFunction : IDisposable
    {
        internal LuaFunction() { }

        public void Call<T1>(T1 arg1) { throw new NotSupportedException("no LuaState yet"); }

        public void Dispose() { }
    }

    public class LuaTable : IDisposable
    {
        internal LuaTable() { }

        public void Dispose() { }
    }
}
