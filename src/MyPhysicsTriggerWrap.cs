/*
 * Binds MyPhysicsTrigger, a MonoBehaviour, to Lua. It adds listener add and remove keyed by
 * PhysicsTriggerType, an equality metamethod, string conversion, and read/write access to the
 * enterEvent and exitEvent fields. Each callback reads its arguments from the Lua stack, calls the
 * component, pushes any result and returns how many values it pushed; exceptions are raised in Lua
 * through toluaL_exception. The field accessors keep the target in obj so a failure can be
 * reported together with the object and a nil-index message.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;

public class MyPhysicsTriggerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MyPhysicsTrigger), typeof(MonoBehaviour), null);
		L.RegFunction("AddListener", AddListener);
		L.RegFunction("RemoveListener", RemoveListener);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("enterEvent", get_enterEvent, set_enterEvent);
		L.RegVar("exitEvent", get_exitEvent, set_exitEvent);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddListener(IntPtr L)
	{
		int result;
		try
		{
			// Needs three stack slots: the trigger, a PhysicsTriggerType, and a callback that
			// CheckDelegate converts into a UnityAction<Collider>.
			ToLua.CheckArgsCount(L, 3);
			MyPhysicsTrigger myPhysicsTrigger = (MyPhysicsTrigger)ToLua.CheckObject<MyPhysicsTrigger>(L, 1);
			MyPhysicsTrigger.PhysicsTriggerType type = (MyPhysicsTrigger.PhysicsTriggerType)ToLua.CheckObject(L, 2, typeof(MyPhysicsTrigger.PhysicsTriggerType));
			UnityAction<Collider> value = (UnityAction<Collider>)ToLua.CheckDelegate<UnityAction<Collider>>(L, 3);
			myPhysicsTrigger.AddListener(type, value);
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
			// Two arguments remove by trigger type, and three remove one specific callback. Unlike
			// MyEventTrigger, there is no one-argument form, so trigger:RemoveListener() raises a
			// Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				MyPhysicsTrigger myPhysicsTrigger = (MyPhysicsTrigger)ToLua.CheckObject<MyPhysicsTrigger>(L, 1);
				MyPhysicsTrigger.PhysicsTriggerType type = (MyPhysicsTrigger.PhysicsTriggerType)ToLua.CheckObject(L, 2, typeof(MyPhysicsTrigger.PhysicsTriggerType));
				myPhysicsTrigger.RemoveListener(type);
				result = 0;
			}
			else if (num == 3)
			{
				MyPhysicsTrigger myPhysicsTrigger2 = (MyPhysicsTrigger)ToLua.CheckObject<MyPhysicsTrigger>(L, 1);
				MyPhysicsTrigger.PhysicsTriggerType type2 = (MyPhysicsTrigger.PhysicsTriggerType)ToLua.CheckObject(L, 2, typeof(MyPhysicsTrigger.PhysicsTriggerType));
				UnityAction<Collider> value = (UnityAction<Collider>)ToLua.CheckDelegate<UnityAction<Collider>>(L, 3);
				myPhysicsTrigger2.RemoveListener(type2, value);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: MyPhysicsTrigger.RemoveListener");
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
			// Equality is decided by Unity's overloaded ==, so a destroyed component equals a null
			// value.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_enterEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyPhysicsTrigger myPhysicsTrigger = (MyPhysicsTrigger)obj;
			MyPhysicsTrigger.TriggerEvent enterEvent = myPhysicsTrigger.enterEvent;
			// If the trigger is nil or of the wrong type, the cast or the field read throws, and
			// the catch reports the nil-index message along with obj.
			ToLua.PushObject(L, enterEvent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index enterEvent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_exitEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyPhysicsTrigger myPhysicsTrigger = (MyPhysicsTrigger)obj;
			// Mirrors get_enterEvent, but for the exit event field.
			MyPhysicsTrigger.TriggerEvent exitEvent = myPhysicsTrigger.exitEvent;
			ToLua.PushObject(L, exitEvent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index exitEvent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enterEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyPhysicsTrigger myPhysicsTrigger = (MyPhysicsTrigger)obj;
			// The replacement is checked as a TriggerEvent before assignment, so a bad argument
			// leaves enterEvent unchanged.
			MyPhysicsTrigger.TriggerEvent enterEvent = (MyPhysicsTrigger.TriggerEvent)ToLua.CheckObject<MyPhysicsTrigger.TriggerEvent>(L, 2);
			myPhysicsTrigger.enterEvent = enterEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index enterEvent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_exitEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyPhysicsTrigger myPhysicsTrigger = (MyPhysicsTrigger)obj;
			// Uses the same validation as set_enterEvent: the field is assigned only after slot 2
			// passes the TriggerEvent check.
			MyPhysicsTrigger.TriggerEvent exitEvent = (MyPhysicsTrigger.TriggerEvent)ToLua.CheckObject<MyPhysicsTrigger.TriggerEvent>(L, 2);
			myPhysicsTrigger.exitEvent = exitEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index exitEvent on a nil value");
		}
		return result;
	}
}
