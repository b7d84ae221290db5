/*
 * Binds MyEventTrigger to Lua as a subclass of EventTrigger, adding listener registration,
 * listener removal, an equality metamethod and string conversion. Each callback reads its
 * arguments from the Lua stack, forwards them to the component and returns the number of values it
 * pushed. Exceptions are turned into Lua errors by toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MyEventTriggerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MyEventTrigger), typeof(EventTrigger), null);
		L.RegFunction("AddListener", AddListener);
		L.RegFunction("RemoveListener", RemoveListener);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddListener(IntPtr L)
	{
		int result;
		try
		{
			// Expects trigger:AddListener(eventType, callback). Slot 2 must be an
			// EventTriggerType, and slot 3 must be something CheckDelegate converts into a
			// UnityAction taking BaseEventData.
			ToLua.CheckArgsCount(L, 3);
			MyEventTrigger myEventTrigger = (MyEventTrigger)ToLua.CheckObject<MyEventTrigger>(L, 1);
			EventTriggerType eventType = (EventTriggerType)ToLua.CheckObject(L, 2, typeof(EventTriggerType));
			UnityAction<BaseEventData> value = (UnityAction<BaseEventData>)ToLua.CheckDelegate<UnityAction<BaseEventData>>(L, 3);
			myEventTrigger.AddListener(eventType, value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveListener(IntPtr L)
	{
		int result;
		try
		{
			// The argument count selects the overload. One argument calls the parameterless
			// RemoveListener, two add an event type, and three also pass the exact callback; any
			// other count raises a Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				MyEventTrigger myEventTrigger = (MyEventTrigger)ToLua.CheckObject<MyEventTrigger>(L, 1);
				myEventTrigger.RemoveListener();
				result = 0;
			}
			else if (num == 2)
			{
				MyEventTrigger myEventTrigger2 = (MyEventTrigger)ToLua.CheckObject<MyEventTrigger>(L, 1);
				EventTriggerType eventType2 = (EventTriggerType)ToLua.CheckObject(L, 2, typeof(EventTriggerType));
				myEventTrigger2.RemoveListener(eventType2);
				result = 0;
			}
			else if (num == 3)
			{
				MyEventTrigger myEventTrigger3 = (MyEventTrigger)ToLua.CheckObject<MyEventTrigger>(L, 1);
				EventTriggerType eventType = (EventTriggerType)ToLua.CheckObject(L, 2, typeof(EventTriggerType));
				UnityAction<BaseEventData> value = (UnityAction<BaseEventData>)ToLua.CheckDelegate<UnityAction<BaseEventData>>(L, 3);
				myEventTrigger3.RemoveListener(eventType, value);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: MyEventTrigger.RemoveListener");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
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
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so a destroyed component compares equal to
			// a null value instead of being compared by reference alone.
			bool flag = lhs == obj;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
