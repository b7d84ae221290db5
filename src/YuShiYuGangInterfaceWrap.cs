/*
 * Binds YuShiYuGangInterface into ToLua with KaiGuanInterface as its base type: PlayKaiAnim and
 * PlayGuanAnim forward to the instance, equality uses Unity object comparison, tostring is shared,
 * and getter and setter callbacks expose the static Instance field. Each callback converts any
 * caught exception into a Lua error and returns the number of values it pushed.
 */
using System;
using LuaInterface;

public class YuShiYuGangInterfaceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YuShiYuGangInterface), typeof(KaiGuanInterface), null);
		L.RegFunction("PlayKaiAnim", new LuaCSFunction(YuShiYuGangInterfaceWrap.PlayKaiAnim));
		L.RegFunction("PlayGuanAnim", new LuaCSFunction(YuShiYuGangInterfaceWrap.PlayGuanAnim));
		L.RegFunction("__eq", new LuaCSFunction(YuShiYuGangInterfaceWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(YuShiYuGangInterfaceWrap.get_Instance), new LuaCSFunction(YuShiYuGangInterfaceWrap.set_Instance));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayKaiAnim(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YuShiYuGangInterface yuShiYuGangInterface = (YuShiYuGangInterface)ToLua.CheckObject<YuShiYuGangInterface>(L, 1);
			yuShiYuGangInterface.PlayKaiAnim();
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
			// Exactly one argument, the instance checked as YuShiYuGangInterface; nothing is
			// pushed, so the result count is 0.
			ToLua.CheckArgsCount(L, 1);
			YuShiYuGangInterface yuShiYuGangInterface = (YuShiYuGangInterface)ToLua.CheckObject<YuShiYuGangInterface>(L, 1);
			yuShiYuGangInterface.PlayGuanAnim();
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
			// No stack argument is read, since Instance is a static field; one value is pushed.
			ToLua.Push(L, YuShiYuGangInterface.Instance);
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
			// Takes the assigned value from slot 2, checked as YuShiYuGangInterface, and stores it
			// in the shared static field.
			YuShiYuGangInterface instance = (YuShiYuGangInterface)ToLua.CheckObject<YuShiYuGangInterface>(L, 2);
			YuShiYuGangInterface.Instance = instance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
