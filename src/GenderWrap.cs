/*
 * Exposes the Gender enum to Lua as a table of its three named values plus IntToEnum. It also
 * installs Gender-specific check and push hooks in TypeTraits and StackTraits.
 */
using System;
using LuaInterface;

public class GenderWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(Gender));
		L.RegVar("UNKNOW", new LuaCSFunction(GenderWrap.get_UNKNOW), null);
		L.RegVar("MALE", new LuaCSFunction(GenderWrap.get_MALE), null);
		L.RegVar("FEMALE", new LuaCSFunction(GenderWrap.get_FEMALE), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(GenderWrap.IntToEnum));
		L.EndEnum();
		// These trait fields are static, so from here on every Gender check or push made through
		// them uses the two methods below.
		TypeTraits<Gender>.Check = new Func<IntPtr, int, bool>(GenderWrap.CheckType);
		StackTraits<Gender>.Push = new Action<IntPtr, Gender>(GenderWrap.Push);
	}
	private static void Push(IntPtr L, Gender arg)
	{
		ToLua.Push(L, arg);
	}
	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(Gender), L, pos);
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UNKNOW(IntPtr L)
	{
		ToLua.Push(L, Gender.UNKNOW);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MALE(IntPtr L)
	{
		ToLua.Push(L, Gender.MALE);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FEMALE(IntPtr L)
	{
		ToLua.Push(L, Gender.FEMALE);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// No count or type check is done: lua_tonumber gives 0 for a value that is not a number,
		// and the cast accepts any int. An input of 5, for example, yields a Gender with no named
		// member.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		Gender arg2 = (Gender)arg;
		ToLua.Push(L, arg2);
		return 1;
	}
}
