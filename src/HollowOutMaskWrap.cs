/*
 * Exposes HollowOutMask, a MaskableGraphic, to Lua with a single method, SetTarget, plus
 * Unity-style equality and tostring. The SetTarget wrapper checks that it has a mask and a
 * RectTransform, then forwards the rectangle to the mask.
 */
using System;
using LuaInterface;
using UnityEngine;

public class HollowOutMaskWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HollowOutMask), typeof(UnityEngine.UI.MaskableGraphic), null);
		L.RegFunction("SetTarget", new LuaCSFunction(HollowOutMaskWrap.SetTarget));
		L.RegFunction("__eq", new LuaCSFunction(HollowOutMaskWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTarget(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HollowOutMask hollowOutMask = (HollowOutMask)ToLua.CheckObject<HollowOutMask>(L, 1);
			// Slot 2 must hold a RectTransform; CheckObject with that type fails for any other
			// value, and the catch reports it as a Lua error.
			RectTransform rectToHollow = (RectTransform)ToLua.CheckObject(L, 2, typeof(RectTransform));
			hollowOutMask.SetTarget(rectToHollow);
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
			// UnityEngine.Object's == is used, so two references compare by Unity's rules, under
			// which a destroyed object equals null.
			bool v = lhs == rhs;
			LuaDLL.lua_pushboolean(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
