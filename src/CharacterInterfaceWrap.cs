/*
 * Exposes the CharacterInterface component to Lua through ToLua by registering a class table whose
 * methods and properties forward to static callbacks. Register must run once against a LuaState
 * before any Lua code touches the class. Lua then calls each callback with its arguments on the
 * Lua stack, where index 1 is the target object and index 2 is any value being assigned. Every
 * callback returns how many values it pushed back, and it turns any C# exception into a Lua error
 * through LuaDLL.toluaL_exception instead of letting it escape into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Stateless holder for the binding callbacks; an instance is never needed, since all the work
/// happens in static members.
/// </summary>
public class CharacterInterfaceWrap
{
	public CharacterInterfaceWrap()
	{
	}

	/// <summary>
	/// Builds the Lua-side class; calls between BeginClass and EndClass attach entries to that
	/// class, so EndClass has to come last.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base lets Lua reach inherited members through the base
		// class's own binding.
		L.BeginClass(typeof(CharacterInterface), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("OpenHead", new LuaCSFunction(OpenHead));
		L.RegFunction("CloseHead", new LuaCSFunction(CloseHead));
		// Maps Lua's == operator to op_Equality, so two Lua references to the same component
		// compare equal.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so a Lua field read like obj.CharacterID calls
		// get_CharacterID and an assignment calls set_CharacterID.
		L.RegVar("CharacterID", new LuaCSFunction(get_CharacterID), new LuaCSFunction(set_CharacterID));
		L.RegVar("CurrentTask", new LuaCSFunction(get_CurrentTask), new LuaCSFunction(set_CurrentTask));
		L.RegVar("TaskLibrary", new LuaCSFunction(get_TaskLibrary), new LuaCSFunction(set_TaskLibrary));
		L.RegVar("HeadTrans", new LuaCSFunction(get_HeadTrans), new LuaCSFunction(set_HeadTrans));
		L.RegVar("rectTrasns", new LuaCSFunction(get_rectTrasns), new LuaCSFunction(set_rectTrasns));
		L.RegVar("isopen", new LuaCSFunction(get_isopen), new LuaCSFunction(set_isopen));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback from native Lua, which ahead-of-time compiled
	/// builds need in order to pass it as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenHead(IntPtr L)
	{
		int result;
		try
		{
			// Lua calls obj:OpenHead() with exactly one argument, the component itself; any other
			// count raises an error.
			ToLua.CheckArgsCount(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)ToLua.CheckObject<CharacterInterface>(L, 1);
			characterInterface.OpenHead();
			// Zero means nothing is returned to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is handed to toluaL_exception, which raises it as a Lua error; its
			// return value is passed straight back.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseHead(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)ToLua.CheckObject<CharacterInterface>(L, 1);
			characterInterface.CloseHead();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Handles Lua's == for these objects; returns one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both sides are cast to UnityEngine.Object, so comparing with a value of another kind
			// throws InvalidCastException and ends in the catch.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
			// equal to null here, unlike a plain reference check.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// All six getters follow one pattern: read the object at index 1, push one value, return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CharacterID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check; if index 1 is nil, reading the property throws, and the
			// catch reports it with the nil-index message.
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			string characterID = characterInterface.CharacterID;
			LuaDLL.lua_pushstring(L, characterID);
			result = 1;
		}
		catch (Exception e)
		{
			// Keeping obj outside the try lets the catch pass the target along with the exception.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index CharacterID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurrentTask(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			string currentTask = characterInterface.CurrentTask;
			LuaDLL.lua_pushstring(L, currentTask);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index CurrentTask on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TaskLibrary(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			string[] taskLibrary = characterInterface.TaskLibrary;
			// The string array is pushed through the general Array overload, so Lua receives it as
			// an array userdata, not a table.
			ToLua.Push(L, (Array)taskLibrary);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TaskLibrary on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeadTrans(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			UnityEngine.Transform headTrans = characterInterface.HeadTrans;
			// The upcast selects the UnityEngine.Object overload of Push.
			ToLua.Push(L, (UnityEngine.Object)headTrans);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeadTrans on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rectTrasns(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			UnityEngine.RectTransform rectTrasns = characterInterface.rectTrasns;
			// The generic argument fixes the pushed type as RectTransform instead of looking up
			// the runtime type.
			ToLua.PushSealed<UnityEngine.RectTransform>(L, rectTrasns);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index rectTrasns on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isopen(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			bool isopen = characterInterface.isopen;
			LuaDLL.lua_pushboolean(L, isopen);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isopen on a nil value");
		}
		return result;
	}

	/// <summary>
	/// All six setters follow one pattern: the target at index 1, the new value at index 2, and no
	/// return values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CharacterID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			// CheckString throws if index 2 is not a string, so an invalid value never reaches the
			// property.
			string characterID = ToLua.CheckString(L, 2);
			characterInterface.CharacterID = characterID;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index CharacterID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurrentTask(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			string currentTask = ToLua.CheckString(L, 2);
			characterInterface.CurrentTask = currentTask;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index CurrentTask on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TaskLibrary(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			// CheckStringArray converts the Lua value at index 2 into a new string[] or throws.
			string[] taskLibrary = ToLua.CheckStringArray(L, 2);
			characterInterface.TaskLibrary = taskLibrary;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TaskLibrary on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeadTrans(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			// Index 2 must hold a Transform; a wrong type throws before the assignment.
			UnityEngine.Transform headTrans = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			characterInterface.HeadTrans = headTrans;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeadTrans on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rectTrasns(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			// This uses the non-generic, Type-based form of CheckObject; the cast then gives it
			// the property's type.
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
			characterInterface.rectTrasns = rectTransform;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index rectTrasns on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isopen(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CharacterInterface characterInterface = (CharacterInterface)obj;
			// luaL_checkboolean requires a real boolean at index 2, so a number or string here
			// raises an error rather than being coerced.
			bool isopen = LuaDLL.luaL_checkboolean(L, 2);
			characterInterface.isopen = isopen;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isopen on a nil value");
		}
		return result;
	}
}
