/*
 * Binds YuShiShuiLongTouInterface into ToLua with KaiGuanInterface as its base type, exposing
 * PlayKaiAnim, PlayGuanAnim, equality, tostring and a static Instance property. The two play
 * callbacks take only the instance and push nothing, while the Instance getter and setter read and
 * write the static field directly; exceptions in any callback become Lua errors through
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class YuShiShuiLongTouInterfaceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YuShiShuiLongTouInterface), typeof(KaiGuanInterface), null);
		L.RegFunction("PlayKaiAnim", new LuaCSFunction(YuShiShuiLongTouInterfaceWrap.PlayKaiAnim));
		L.RegFunction("PlayGuanAnim", new LuaCSFunction(YuShiShuiLongTouInterfaceWrap.PlayGuanAnim));
		L.RegFunction("__eq", new LuaCSFunction(YuShiShuiLongTouInterfaceWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(YuShiShuiLongTouInterfaceWrap.get_Instance), new LuaCSFunction(YuShiShuiLongTouInterfaceWrap.set_Instance));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayKaiAnim(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly one argument, the instance, so Lua uses obj:PlayKaiAnim();
			// returning 0 gives the Lua caller no values.
			ToLua.CheckArgsCount(L, 1);
			YuShiShuiLongTouInterface yuShiShuiLongTouInterface = (YuShiShuiLongTouInterface)ToLua.CheckObject<YuShiShuiLongTouInterface>(L, 1);
			yuShiShuiLongTouInterface.PlayKaiAnim();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayGuanAnim(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YuShiShuiLongTouInterface yuShiShuiLongTouInterface = (YuShiShuiLongTouInterface)ToLua.CheckObject<YuShiShuiLongTouInterface>(L, 1);
			yuShiShuiLongTouInterface.PlayGuanAnim();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Compared with UnityEngine.Object's overloaded ==, not reference equality, after
			// casting both stack values.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Instance is static, so no argument is read; the current field value is pushed as the
			// one result.
			ToLua.Push(L, YuShiShuiLongTouInterface.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Instance(IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from slot 2 and type-checked; slot 1 is not used.
			YuShiShuiLongTouInterface instance = (YuShiShuiLongTouInterface)ToLua.CheckObject<YuShiShuiLongTouInterface>(L, 2);
			YuShiShuiLongTouInterface.Instance = instance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
