/// <summary>
/// Publishes Config to Lua as a static library named Config, holding an overloaded GetConfig and
/// three read-only string values. GetConfig picks a C# overload by the type of its second argument,
/// and the getters push the current static values on each read.
/// </summary>
public class ConfigWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("Config");
		L.RegFunction("GetConfig", GetConfig);
		// No setter is given, so Lua can read these three values but has no binding to assign
		// them.
		L.RegVar("VersionBuild", get_VersionBuild, null);
		L.RegVar("ChannelId", get_ChannelId, null);
		L.RegVar("ProductId", get_ProductId, null);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetConfig(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The int overload is tried first: GetConfig("k", 5) takes this branch and returns an
			// integer, GetConfig("k", "x") takes the string branch, and any other argument count
			// or type reaches luaL_throw.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<int>(L, 2))
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				// Slot 2 was already checked as an int, and the cast drops any fractional part.
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				int o = Config.GetConfig(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				result = 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<string>(L, 2))
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				string o = Config.GetConfig(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				result = 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Config.GetConfig");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_VersionBuild(System.IntPtr L)
	{
		int result;
		try
		{
			// The value is read from Config on every access, not cached in Lua.
			LuaInterface.LuaDLL.lua_pushstring(L, Config.VersionBuild);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChannelId(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, Config.ChannelId);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ProductId(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, Config.ProductId);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
