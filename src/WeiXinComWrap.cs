/*
 * Binds WeiXinCom into a ToLua state as a Lua class with LuaFramework.LuaBehaviour as its base
 * type, exposing three methods, equality, tostring and two string properties. Every callback reads
 * its arguments from the Lua stack, calls the matching WeiXinCom member, pushes any result and
 * returns how many values it pushed, as Lua C functions require. Each callback wraps its whole
 * body in a try block and hands any exception back to Lua through toluaL_exception.
 */
using System;
using LuaInterface;

public class WeiXinComWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass must come before the RegFunction and RegVar calls and EndClass after them,
		// since those calls add members to the class that is open.
		L.BeginClass(typeof(WeiXinCom), typeof(LuaFramework.LuaBehaviour), null);
		L.RegFunction("AddLuaComponent", new LuaCSFunction(WeiXinComWrap.AddLuaComponent));
		L.RegFunction("CheckInstalled", new LuaCSFunction(WeiXinComWrap.CheckInstalled));
		L.RegFunction("GetAppId", new LuaCSFunction(WeiXinComWrap.GetAppId));
		L.RegFunction("__eq", new LuaCSFunction(WeiXinComWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each property pairs a getter and a setter callback; both expect the WeiXinCom instance
		// in stack slot 1.
		L.RegVar("loginFunName", new LuaCSFunction(WeiXinComWrap.get_loginFunName), new LuaCSFunction(WeiXinComWrap.set_loginFunName));
		L.RegVar("payFunName", new LuaCSFunction(WeiXinComWrap.get_payFunName), new LuaCSFunction(WeiXinComWrap.set_payFunName));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddLuaComponent(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Overload dispatch: exactly three arguments with a string and a table in slots 2 and
			// 3, e.g. AddLuaComponent(go, "name", {}), picks the name overload; slot 1 must be a
			// GameObject.
			bool flag = num == 3 && TypeChecker.CheckTypes<string, LuaTable>(L, 2);
			if (flag)
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				string name = ToLua.ToString(L, 2);
				LuaTable table = ToLua.ToLuaTable(L, 3);
				LuaTable o = WeiXinCom.AddLuaComponent(gameObject, name, table);
				// Pushes the returned table and reports one result.
				ToLua.Push(L, o);
				result = 1;
			}
			else
			{
				// Otherwise a table in slot 2 selects the class-table overload; any other shape,
				// such as only two arguments, raises the invalid-arguments error.
				bool flag2 = num == 3 && TypeChecker.CheckTypes<LuaTable, LuaTable>(L, 2);
				if (flag2)
				{
					UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
					LuaTable classTable = ToLua.ToLuaTable(L, 2);
					LuaTable table2 = ToLua.ToLuaTable(L, 3);
					LuaTable o2 = WeiXinCom.AddLuaComponent(gameObject2, classTable, table2);
					ToLua.Push(L, o2);
					result = 1;
				}
				else
				{
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: WeiXinCom.AddLuaComponent");
				}
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckInstalled(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected, so Lua must call this with the colon form,
			// obj:CheckInstalled().
			ToLua.CheckArgsCount(L, 1);
			WeiXinCom weiXinCom = (WeiXinCom)ToLua.CheckObject<WeiXinCom>(L, 1);
			bool b = weiXinCom.CheckInstalled();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAppId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			WeiXinCom weiXinCom = (WeiXinCom)ToLua.CheckObject<WeiXinCom>(L, 1);
			string appId = weiXinCom.GetAppId();
			LuaDLL.lua_pushstring(L, appId);
			result = 1;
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
			// Both operands are cast to UnityEngine.Object and compared with its overloaded ==; a
			// non-Object operand throws InvalidCastException, which the catch reports as a Lua
			// error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loginFunName(IntPtr L)
	{
		// Declared outside the try so the catch can hand the instance, possibly null, to
		// toluaL_exception along with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			WeiXinCom weiXinCom = (WeiXinCom)obj;
			string loginFunName = weiXinCom.loginFunName;
			LuaDLL.lua_pushstring(L, loginFunName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index loginFunName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_payFunName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			WeiXinCom weiXinCom = (WeiXinCom)obj;
			string payFunName = weiXinCom.payFunName;
			LuaDLL.lua_pushstring(L, payFunName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index payFunName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loginFunName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			WeiXinCom weiXinCom = (WeiXinCom)obj;
			// The new value comes from slot 2 and must pass CheckString; the setter pushes
			// nothing, hence the result of 0.
			string loginFunName = ToLua.CheckString(L, 2);
			weiXinCom.loginFunName = loginFunName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index loginFunName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_payFunName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			WeiXinCom weiXinCom = (WeiXinCom)obj;
			string payFunName = ToLua.CheckString(L, 2);
			weiXinCom.payFunName = payFunName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index payFunName on a nil value");
		}
		return result;
	}
}
