// ToLua stand-in (not ToLua's code): the attributes that mark what the binding generator leaves out.
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
    public class NoToLuaAttribute : Attribute
    {
        public NoToLuaAttribute() { }
    }
}
