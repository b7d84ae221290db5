/*
 * Binds the CSJSDK type into a Lua state so Lua scripts can create it and call its members.
 * Register opens a class entry, maps each Lua-visible name to one of the static callbacks below,
 * and closes the entry. Each callback reads its arguments from the Lua stack, checks their count
 * and types, forwards them to the C# member, and returns how many values it pushed. Init,
 * LoadReward, ShowReward and Dispose call static members and take no object, while LoadRewardAd,
 * ShowRewardAd and DisposeAds expect a CSJSDK instance in stack slot 1. Exceptions are caught and
 * handed to toluaL_exception rather than left to escape the callback.
 */
using System;
using LuaInterface;

public class CSJSDKWrap
{
	/// <summary>
	/// The type is registered with System.Object as its base. BeginClass must run before the
	/// RegFunction calls and EndClass after them, because those calls add to the class that is
	/// currently open.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CSJSDK), typeof(System.Object));
		L.RegFunction("Init", Init);
		L.RegFunction("LoadReward", LoadReward);
		L.RegFunction("ShowReward", ShowReward);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("LoadRewardAd", LoadRewardAd);
		L.RegFunction("ShowRewardAd", ShowRewardAd);
		L.RegFunction("DisposeAds", DisposeAds);
		// Lua builds instances with CSJSDK.New(), which is routed to the constructor callback
		// below.
		L.RegFunction("New", _CreateCSJSDK);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Only an empty argument list is accepted. New() pushes a fresh CSJSDK and returns 1 result,
	/// while New(x) raises a Lua error naming CSJSDK.New.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCSJSDK(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				CSJSDK obj = new CSJSDK();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CSJSDK.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			CSJSDK.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts 4 or 5 Lua arguments. With 4, string.Empty is passed as the fifth parameter, so
	/// LoadReward(a, b, c, 3) reaches the static method as LoadReward(a, b, c, 3, string.Empty).
	/// Any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadReward(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				// The Lua number is cast to int, which drops the fraction, so 2.9 arrives as 2.
				System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
				CSJSDK.LoadReward(arg0, arg1, arg2, arg3, string.Empty);
				return 0;
			}
			else if (count == 5)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
				System.String arg4 = ToLua.CheckString(L, 5);
				CSJSDK.LoadReward(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: CSJSDK.LoadReward");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowReward(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			CSJSDK.ShowReward();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			CSJSDK.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// This has the same shape as LoadReward, but the argument counts include the instance in slot
	/// 1. Five arguments therefore mean the object plus four values, and six add the final string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadRewardAd(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 5)
			{
				CSJSDK obj = (CSJSDK)ToLua.CheckObject<CSJSDK>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.String arg2 = ToLua.CheckString(L, 4);
				System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
				obj.LoadRewardAd(arg0, arg1, arg2, arg3, string.Empty);
				return 0;
			}
			else if (count == 6)
			{
				CSJSDK obj = (CSJSDK)ToLua.CheckObject<CSJSDK>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.String arg1 = ToLua.CheckString(L, 3);
				System.String arg2 = ToLua.CheckString(L, 4);
				System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
				System.String arg4 = ToLua.CheckString(L, 6);
				obj.LoadRewardAd(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: CSJSDK.LoadRewardAd");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exactly one argument is expected: the CSJSDK instance that Lua's colon call
	/// obj:ShowRewardAd() passes as self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRewardAd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			CSJSDK obj = (CSJSDK)ToLua.CheckObject<CSJSDK>(L, 1);
			obj.ShowRewardAd();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisposeAds(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			CSJSDK obj = (CSJSDK)ToLua.CheckObject<CSJSDK>(L, 1);
			obj.DisposeAds();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
