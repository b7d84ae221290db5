/*
 * Exposes ReloadingParam components to Lua through the tolua binding. Register declares the type
 * as a MonoBehaviour subclass and wires equality, string conversion and three read/write fields to
 * the static callbacks below. Each callback reads the target object from Lua stack index 1 and any
 * new value from index 2, then returns how many results it pushed. Exceptions are not allowed to
 * escape into native code; each one is converted into a Lua error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class ReloadingParamWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call must fall between BeginClass and EndClass, or the
		// member is not attached to this class's Lua table.
		L.BeginClass(typeof(ReloadingParam), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("id", get_id, set_id);
		L.RegVar("skin2MatArr", get_skin2MatArr, set_skin2MatArr);
		L.RegVar("mat2TranArr", get_mat2TranArr, set_mat2TranArr);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 op_Equality(IntPtr L)
	{
		try
		{
			// Both operands are cast to UnityEngine.Object, so == uses Unity's overloaded
			// comparison, under which a destroyed object compares equal to nil; a non-Unity
			// operand makes the cast throw, and the throw becomes a Lua error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = obj == obj2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_id(IntPtr L)
	{
		// o is declared outside the try so the catch can hand toluaL_exception whatever was read
		// from index 1, possibly null, together with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam obj = (ReloadingParam)o;
			System.Int32 ret = obj.id;
			// Returning 1 tells Lua that exactly one value was pushed as the result.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_skin2MatArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam obj = (ReloadingParam)o;
			ReloadingParam.MaterialInfo[] ret = obj.skin2MatArr;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index skin2MatArr on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_mat2TranArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam obj = (ReloadingParam)o;
			ReloadingParam.TransformInfo[] ret = obj.mat2TranArr;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index mat2TranArr on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam obj = (ReloadingParam)o;
			// The int cast truncates the Lua number toward zero, so 3.9 becomes 3 and -2.5 becomes
			// -2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;
			// Setters push nothing and therefore return 0 results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_skin2MatArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam obj = (ReloadingParam)o;
			// The incoming array replaces the field as a whole; it is not merged into the old
			// array.
			ReloadingParam.MaterialInfo[] arg0 = ToLua.CheckObjectArray<ReloadingParam.MaterialInfo>(L, 2);
			obj.skin2MatArr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index skin2MatArr on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_mat2TranArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam obj = (ReloadingParam)o;
			ReloadingParam.TransformInfo[] arg0 = ToLua.CheckObjectArray<ReloadingParam.TransformInfo>(L, 2);
			obj.mat2TranArr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index mat2TranArr on a nil value");
		}
	}
}
