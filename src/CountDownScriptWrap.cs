/*
 * Exposes CountDownScript, a MonoBehaviour, to Lua as a class with readable and writable fields,
 * an equality operator and a delegate factory. Register pairs each field name with a get_ and a
 * set_ callback. A Lua read or write on an instance lands in one of these callbacks with the
 * instance in stack slot 1 and, for writes, the new value in slot 2. Getters push one value and
 * return 1, and setters return 0. CountDownAchieveHandler lets Lua build the handler delegate from
 * a Lua function, so the result can be stored through the handler field.
 */
using System;
using LuaInterface;

public class CountDownScriptWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CountDownScript), typeof(UnityEngine.MonoBehaviour));
		// With __eq registered, Lua's == between two CountDownScript userdata runs op_Equality
		// instead of comparing raw identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("PlayerPrefsTimeName", get_PlayerPrefsTimeName, set_PlayerPrefsTimeName);
		L.RegVar("PlayerPrefsDataName", get_PlayerPrefsDataName, set_PlayerPrefsDataName);
		L.RegVar("initTime", get_initTime, set_initTime);
		L.RegVar("intervalTime", get_intervalTime, set_intervalTime);
		L.RegVar("CountDownText", get_CountDownText, set_CountDownText);
		L.RegVar("concealObj", get_concealObj, set_concealObj);
		L.RegVar("handler", get_handler, set_handler);
		// This is registered as a function, so Lua calls
		// CountDownScript.CountDownAchieveHandler(f) to get a delegate instead of reading a field.
		L.RegFunction("CountDownAchieveHandler", CountDownScript_CountDownAchieveHandler);
		L.EndClass();
	}

	/// <summary>
	/// Both operands are cast to UnityEngine.Object and compared with Unity's overloaded ==, so a
	/// destroyed object compares equal to null instead of by plain reference. An operand that is
	/// not a UnityEngine.Object fails the cast, and that failure becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerPrefsTimeName(IntPtr L)
	{
		// o is declared outside the try so the catch can pass toluaL_exception whatever was read
		// from slot 1, together with the field-specific nil message, when the property access
		// fails.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			System.String ret = obj.PlayerPrefsTimeName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerPrefsTimeName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerPrefsDataName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			System.String ret = obj.PlayerPrefsDataName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerPrefsDataName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			float ret = obj.initTime;
			// The float is widened to a double when pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index initTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_intervalTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			float ret = obj.intervalTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index intervalTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CountDownText(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			UnityEngine.UI.Text ret = obj.CountDownText;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CountDownText on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_concealObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			UnityEngine.GameObject ret = obj.concealObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index concealObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_handler(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			CountDownScript.CountDownAchieveHandler ret = obj.handler;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index handler on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerPrefsTimeName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			// Each setter checks the value in slot 2 against the field type before assigning it. A
			// wrong type throws before the assignment line, so the field keeps its old value.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.PlayerPrefsTimeName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerPrefsTimeName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerPrefsDataName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.PlayerPrefsDataName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerPrefsDataName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_initTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			// The Lua double is narrowed to float, so values lose precision; for example, 0.1 is
			// stored as the nearest float rather than exactly.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.initTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index initTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_intervalTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.intervalTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index intervalTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CountDownText(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.CountDownText = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CountDownText on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_concealObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.concealObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index concealObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_handler(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CountDownScript obj = (CountDownScript)o;
			// The value in slot 2 is checked as a CountDownAchieveHandler delegate. One can be
			// built from a Lua function beforehand with CountDownScript.CountDownAchieveHandler.
			CountDownScript.CountDownAchieveHandler arg0 = (CountDownScript.CountDownAchieveHandler)ToLua.CheckDelegate<CountDownScript.CountDownAchieveHandler>(L, 2);
			obj.handler = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index handler on a nil value");
		}
	}

	/// <summary>
	/// Builds a CountDownAchieveHandler delegate around the Lua function in slot 1 and pushes it as
	/// the single result. With one argument the delegate wraps the function alone. With more, slot
	/// 2 must be a table, and the delegate is bound to it as self, so CountDownAchieveHandler(f)
	/// and CountDownAchieveHandler(f, t) differ only in that binding. Arguments past the second are
	/// not read. With no arguments, the function check on slot 1 fails before the count is tested.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountDownScript_CountDownAchieveHandler(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				Delegate arg0 = DelegateTraits<CountDownScript.CountDownAchieveHandler>.Create(func);
				ToLua.Push(L, arg0);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateTraits<CountDownScript.CountDownAchieveHandler>.Create(func, self);
				ToLua.Push(L, arg0);
			}

			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
