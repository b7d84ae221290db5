/*
 * Makes DataToLua's static members reachable from Lua. The registered functions forward directly
 * to static methods that take or return Vector3 path nodes, and _posNodes is exposed as a static
 * field, so none of them need an instance. New still builds an instance when it is given no
 * arguments.
 */
using System;
using LuaInterface;

public class DataToLuaWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DataToLua), typeof(System.Object));
		L.RegFunction("AddPathNodes", AddPathNodes);
		L.RegFunction("GetPathNodes", GetPathNodes);
		L.RegFunction("ClearNodes", ClearNodes);
		L.RegFunction("New", _CreateDataToLua);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("_posNodes", get__posNodes, set__posNodes);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDataToLua(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				DataToLua obj = new DataToLua();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DataToLua.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPathNodes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Exactly one argument is allowed, and slot 1 is read as a Vector3.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 1);
			DataToLua.AddPathNodes(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPathNodes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// The returned Vector3 array is pushed as one Lua value, so the callback returns 1.
			UnityEngine.Vector3[] o = DataToLua.GetPathNodes();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearNodes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			DataToLua.ClearNodes();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__posNodes(IntPtr L)
	{
		try
		{
			// As a static getter, it reads no instance and pushes whatever list
			// DataToLua._posNodes holds at the time of the call.
			ToLua.PushSealed<System.Collections.Generic.List<UnityEngine.Vector3>>(L, DataToLua._posNodes);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__posNodes(IntPtr L)
	{
		try
		{
			// The new list is taken from slot 2 and checked as List<Vector3> before it replaces
			// the static field. A value of another type raises a Lua error, and the field keeps
			// its old list.
			System.Collections.Generic.List<UnityEngine.Vector3> v = (System.Collections.Generic.List<UnityEngine.Vector3>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
			DataToLua._posNodes = v;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
