/*
 * Exposes the MonoBehaviour EventInterface to Lua. The three Set...Handler callbacks take the
 * component in slot 1 and pick an overload purely by argument count. EventHandler builds a C#
 * EventInterface.EventHandler delegate from a Lua function, so Lua code can hand its own functions
 * to those setters. Each callback returns the number of values it pushed, and exceptions become
 * Lua errors.
 */
using System;
using LuaInterface;

public class EventInterfaceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EventInterface), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetClickHandler", new LuaCSFunction(EventInterfaceWrap.SetClickHandler));
		L.RegFunction("SetDownUpClickHandler", new LuaCSFunction(EventInterfaceWrap.SetDownUpClickHandler));
		L.RegFunction("SetDragHandler", new LuaCSFunction(EventInterfaceWrap.SetDragHandler));
		L.RegFunction("__eq", new LuaCSFunction(EventInterfaceWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// This is registered under the delegate type's name, so Lua can call EventHandler(func) or
		// EventHandler(func, self) to obtain a delegate.
		L.RegFunction("EventHandler", new LuaCSFunction(EventInterfaceWrap.EventInterface_EventHandler));
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetClickHandler(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// One argument is the component alone and calls the parameterless overload. Two
			// arguments add a handler in slot 2.
			if (num == 1)
			{
				EventInterface eventInterface = (EventInterface)ToLua.CheckObject<EventInterface>(L, 1);
				eventInterface.SetClickHandler();
				result = 0;
			}
			else if (num == 2)
			{
				EventInterface eventInterface2 = (EventInterface)ToLua.CheckObject<EventInterface>(L, 1);
				// CheckDelegate requires slot 2 to be usable as an EventInterface.EventHandler;
				// otherwise it fails, and the catch turns that into a Lua error.
				EventInterface.EventHandler handler = (EventInterface.EventHandler)ToLua.CheckDelegate<EventInterface.EventHandler>(L, 2);
				eventInterface2.SetClickHandler(handler);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: EventInterface.SetClickHandler");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDownUpClickHandler(IntPtr L)
	{
		int result;
		try
		{
			// Only counts of 1 and 3 are accepted: the component alone, or the component plus two
			// handlers forwarded in slot order. A count of 2 falls through to the error branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				EventInterface eventInterface = (EventInterface)ToLua.CheckObject<EventInterface>(L, 1);
				eventInterface.SetDownUpClickHandler();
				result = 0;
			}
			else if (num == 3)
			{
				EventInterface eventInterface2 = (EventInterface)ToLua.CheckObject<EventInterface>(L, 1);
				EventInterface.EventHandler handler = (EventInterface.EventHandler)ToLua.CheckDelegate<EventInterface.EventHandler>(L, 2);
				EventInterface.EventHandler handler2 = (EventInterface.EventHandler)ToLua.CheckDelegate<EventInterface.EventHandler>(L, 3);
				eventInterface2.SetDownUpClickHandler(handler, handler2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: EventInterface.SetDownUpClickHandler");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDragHandler(IntPtr L)
	{
		int result;
		try
		{
			// Only counts of 1 and 4 are accepted: the component alone, or the component with
			// three handlers forwarded in slot order. Two or three arguments are rejected.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				EventInterface eventInterface = (EventInterface)ToLua.CheckObject<EventInterface>(L, 1);
				eventInterface.SetDragHandler();
				result = 0;
			}
			else if (num == 4)
			{
				EventInterface eventInterface2 = (EventInterface)ToLua.CheckObject<EventInterface>(L, 1);
				EventInterface.EventHandler handler = (EventInterface.EventHandler)ToLua.CheckDelegate<EventInterface.EventHandler>(L, 2);
				EventInterface.EventHandler handler2 = (EventInterface.EventHandler)ToLua.CheckDelegate<EventInterface.EventHandler>(L, 3);
				EventInterface.EventHandler handler3 = (EventInterface.EventHandler)ToLua.CheckDelegate<EventInterface.EventHandler>(L, 4);
				eventInterface2.SetDragHandler(handler, handler2, handler3);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: EventInterface.SetDragHandler");
			}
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
			// Unity's == is used, so a destroyed component compares equal to null.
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EventInterface_EventHandler(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 must be a Lua function whatever the count, so the check runs before the
			// branch.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// With only the function, the delegate wraps it alone. With any larger count, slot 2
			// must be a table that Create binds as self, and arguments beyond slot 2 are ignored.
			if (num == 1)
			{
				Delegate obj = DelegateTraits<EventInterface.EventHandler>.Create(func);
				// The new delegate is pushed back as the single return value.
				ToLua.Push(L, obj);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate obj2 = DelegateTraits<EventInterface.EventHandler>.Create(func, self);
				ToLua.Push(L, obj2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
