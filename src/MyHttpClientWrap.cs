/*
 * Registers a static Lua table named MyHttpClient. Its only function, Post, picks one of three
 * MyHttpClient.Post overloads based on the argument count and the type of the third argument.
 */
using System;
using LuaInterface;

public class MyHttpClientWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("MyHttpClient");
		L.RegFunction("Post", Post);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Post(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The integer test runs before the delegate test. With three arguments, a number
			// selects the integer overload and a function selects the callback overload. The
			// number is cast to int, so 2.9 becomes 2. Four arguments supply both the integer and
			// the callback.
			if (num == 3 && TypeChecker.CheckTypes<int>(L, 3))
			{
				string url = ToLua.CheckString(L, 1);
				string body = ToLua.CheckString(L, 2);
				int epoll = (int)LuaDLL.lua_tonumber(L, 3);
				MyHttpClient.Post(url, body, epoll);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes<Action<string, string>>(L, 3))
			{
				string url2 = ToLua.CheckString(L, 1);
				string body2 = ToLua.CheckString(L, 2);
				Action<string, string> onResponse = (Action<string, string>)ToLua.ToObject(L, 3);
				MyHttpClient.Post(url2, body2, onResponse);
				result = 0;
			}
			else if (num == 4)
			{
				string url3 = ToLua.CheckString(L, 1);
				string body3 = ToLua.CheckString(L, 2);
				int epoll2 = (int)LuaDLL.luaL_checknumber(L, 3);
				Action<string, string> onResponse2 = (Action<string, string>)ToLua.CheckDelegate<Action<string, string>>(L, 4);
				MyHttpClient.Post(url3, body3, epoll2, onResponse2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: MyHttpClient.Post");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
