/*
 * Exposes ReloadingParam.TransformInfo to Lua as a plain class with System.Object as its base. It
 * has a parameterless constructor and two array fields, one of Transforms and one of bools.
 * Register binds the type, and the callbacks below do the stack work, each reading the instance
 * from index 1.
 */
using System;
using LuaInterface;

public class ReloadingParam_TransformInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ReloadingParam.TransformInfo), typeof(System.Object), null);
		L.RegFunction("New", _CreateReloadingParam_TransformInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("tranArr", get_tranArr, set_tranArr);
		L.RegVar("childArr", get_childArr, set_childArr);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 _CreateReloadingParam_TransformInfo(IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count, and only a call with no arguments builds an
			// instance. TransformInfo.New(x) therefore raises the ctor error instead of ignoring
			// x.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ReloadingParam.TransformInfo obj = new ReloadingParam.TransformInfo();
				// PushObject hands Lua a reference to the new instance, so later setters act on
				// this same object.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ReloadingParam.TransformInfo.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_tranArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// A wrong-typed argument at index 1 makes this cast throw, which the catch turns into
			// a Lua error.
			ReloadingParam.TransformInfo obj = (ReloadingParam.TransformInfo)o;
			UnityEngine.Transform[] ret = obj.tranArr;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tranArr on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_childArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam.TransformInfo obj = (ReloadingParam.TransformInfo)o;
			Boolean[] ret = obj.childArr;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index childArr on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_tranArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam.TransformInfo obj = (ReloadingParam.TransformInfo)o;
			// CheckObjectArray rejects argument 2 unless it converts to a Transform array, so the
			// field is left unchanged on bad input.
			UnityEngine.Transform[] arg0 = ToLua.CheckObjectArray<UnityEngine.Transform>(L, 2);
			obj.tranArr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tranArr on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_childArr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ReloadingParam.TransformInfo obj = (ReloadingParam.TransformInfo)o;
			// CheckBoolArray is the bool counterpart, and the result replaces childArr wholesale.
			Boolean[] arg0 = ToLua.CheckBoolArray(L, 2);
			obj.childArr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index childArr on a nil value");
		}
	}
}
