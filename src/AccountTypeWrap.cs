/*
 * Exposes the AccountType enum to Lua through the ToLua binding layer. Register opens an enum
 * table on the LuaState, binds each named member to a read-only getter, adds an IntToEnum
 * conversion, then closes the table. It also installs CheckType and Push into the generic
 * TypeTraits and StackTraits hooks, so generic marshaling code can test and push AccountType
 * values. Lua code can see these members only after Register has run on that state.
 */
using System;
using UnityEngine;
using LuaInterface;

public class AccountTypeWrap
{
	public AccountTypeWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// BeginEnum and EndEnum bracket the registrations, so every RegVar and RegFunction between
		// them lands in the AccountType table; passing null as the setter leaves each member
		// without a setter.
		L.BeginEnum(typeof(AccountType));
		L.RegVar("ANONYMOUS", get_ANONYMOUS, null);
		L.RegVar("REGISTERED", get_REGISTERED, null);
		L.RegVar("SINA_WEIBO", get_SINA_WEIBO, null);
		L.RegVar("QQ", get_QQ, null);
		L.RegVar("QQ_WEIBO", get_QQ_WEIBO, null);
		L.RegVar("ND91", get_ND91, null);
		L.RegVar("TYPE1", get_TYPE1, null);
		L.RegVar("TYPE2", get_TYPE2, null);
		L.RegVar("TYPE3", get_TYPE3, null);
		L.RegVar("TYPE4", get_TYPE4, null);
		L.RegVar("TYPE5", get_TYPE5, null);
		L.RegVar("TYPE6", get_TYPE6, null);
		L.RegVar("TYPE7", get_TYPE7, null);
		L.RegVar("TYPE8", get_TYPE8, null);
		L.RegVar("TYPE9", get_TYPE9, null);
		L.RegVar("TYPE10", get_TYPE10, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These two assignments do not touch the Lua table; they plug AccountType-specific check
		// and push routines into the shared generic trait slots.
		TypeTraits<AccountType>.Check = CheckType;
		StackTraits<AccountType>.Push = Push;
	}

	static void Push(IntPtr L, AccountType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		// Answers whether the value at stack slot pos can be read as an AccountType by handing the
		// enum's type to the shared enum checker.
		return TypeChecker.CheckEnumType(typeof(AccountType), L, pos);
	}

	/// <summary>
	/// Each getter pushes one enum constant and returns 1, the number of results Lua receives; the
	/// attribute marks the method as a native callback target.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ANONYMOUS(IntPtr L)
	{
		ToLua.Push(L, AccountType.ANONYMOUS);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_REGISTERED(IntPtr L)
	{
		ToLua.Push(L, AccountType.REGISTERED);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SINA_WEIBO(IntPtr L)
	{
		ToLua.Push(L, AccountType.SINA_WEIBO);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QQ(IntPtr L)
	{
		ToLua.Push(L, AccountType.QQ);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QQ_WEIBO(IntPtr L)
	{
		ToLua.Push(L, AccountType.QQ_WEIBO);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ND91(IntPtr L)
	{
		ToLua.Push(L, AccountType.ND91);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE1(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE1);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE2(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE2);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE3(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE3);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE4(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE4);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE5(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE5);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE6(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE6);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE7(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE7);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE8(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE8);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE9(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE9);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TYPE10(IntPtr L)
	{
		ToLua.Push(L, AccountType.TYPE10);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the int cast truncates toward zero, so 2.9 becomes 2;
		// the enum cast is not range-checked, so an int outside the declared members gives an
		// unnamed AccountType value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		AccountType o = (AccountType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
