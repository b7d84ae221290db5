/*
 * Exposes EasyStoreKitCom to Lua as a class deriving from LuaFramework.LuaBehaviour. Register
 * binds each Lua-visible name to a static callback in this class. Each callback reads its
 * arguments from the Lua stack and forwards them to the matching static EasyStoreKitCom method. It
 * then pushes any result and returns how many values it pushed. Argument counts and types are
 * checked before the forwarded call, and any exception thrown on the way is turned into a Lua
 * error by toluaL_exception. Register must run against a LuaState before Lua code can reach any of
 * these names.
 */
using System;
using LuaInterface;

public class EasyStoreKitComWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EasyStoreKitCom), typeof(LuaFramework.LuaBehaviour), null);
		L.RegFunction("AddLuaComponent", new LuaCSFunction(EasyStoreKitComWrap.AddLuaComponent));
		L.RegFunction("AssignIdentifiers", new LuaCSFunction(EasyStoreKitComWrap.AssignIdentifiers));
		L.RegFunction("CanMakePayments", new LuaCSFunction(EasyStoreKitComWrap.CanMakePayments));
		L.RegFunction("LoadProducts", new LuaCSFunction(EasyStoreKitComWrap.LoadProducts));
		L.RegFunction("BuyProductWithIdentifier", new LuaCSFunction(EasyStoreKitComWrap.BuyProductWithIdentifier));
		L.RegFunction("RestoreProducts", new LuaCSFunction(EasyStoreKitComWrap.RestoreProducts));
		// __eq and __tostring are Lua metamethods, so == between two wrapped objects in Lua runs
		// op_Equality, and tostring() on one runs ToLua.op_ToString.
		L.RegFunction("__eq", new LuaCSFunction(EasyStoreKitComWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddLuaComponent(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count. With three arguments, slot 1 is the GameObject
			// and the type in slot 2 picks the overload: a string name or a class table, with a
			// table always in slot 3.
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes<string, LuaTable>(L, 2))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				string name = ToLua.ToString(L, 2);
				LuaTable table = ToLua.ToLuaTable(L, 3);
				LuaTable luaTable = EasyStoreKitCom.AddLuaComponent(gameObject, name, table);
				ToLua.Push(L, luaTable);
				// Returning 1 tells Lua that one value, the table from AddLuaComponent, was
				// pushed.
				result = 1;
			}
			else if (num == 3 && TypeChecker.CheckTypes<LuaTable, LuaTable>(L, 2))
			{
				UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				LuaTable classTable = ToLua.ToLuaTable(L, 2);
				LuaTable table2 = ToLua.ToLuaTable(L, 3);
				LuaTable luaTable2 = EasyStoreKitCom.AddLuaComponent(gameObject2, classTable, table2);
				ToLua.Push(L, luaTable2);
				result = 1;
			}
			else
			{
				// Any other count, or any other type in slots 2 and 3, ends here with a Lua error
				// naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: EasyStoreKitCom.AddLuaComponent");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AssignIdentifiers(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is allowed, and it must read as a string array; anything else
			// fails, and the catch reports it to Lua.
			ToLua.CheckArgsCount(L, 1);
			string[] identifiers = ToLua.CheckStringArray(L, 1);
			EasyStoreKitCom.AssignIdentifiers(identifiers);
			// Returning 0 means the Lua caller gets no values back.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CanMakePayments(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool v = EasyStoreKitCom.CanMakePayments();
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
	private static int LoadProducts(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			EasyStoreKitCom.LoadProducts();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BuyProductWithIdentifier(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string identifier = ToLua.CheckString(L, 1);
			// luaL_checknumber yields a double and the cast drops the fraction toward zero, so 2.9
			// becomes a quantity of 2 and -1.5 becomes -1.
			int quantity = (int)LuaDLL.luaL_checknumber(L, 2);
			bool v = EasyStoreKitCom.BuyProductWithIdentifier(identifier, quantity);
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
	private static int RestoreProducts(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			EasyStoreKitCom.RestoreProducts();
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
			// ToObject does no type check here, so a value that is not a UnityEngine.Object fails
			// at the cast and is reported by the catch.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's == operator, so Unity's rule applies: a destroyed
			// object compares equal to null.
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
