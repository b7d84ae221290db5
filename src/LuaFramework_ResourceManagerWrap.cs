/// <summary>
/// Exposes a resource manager class to Lua scripts through ToLua, with each static method serving
/// as a native callback that reads arguments off the Lua stack, calls the manager and pushes any
/// result back. Register has to run against a LuaState before scripts can use these names; it binds
/// each callback to the class table that BeginClass opens and EndClass closes. Overloads are told
/// apart by argument count alone. Lua's self argument sits at stack index 1, so the counts tested
/// are one higher than the C# parameter counts. Any C# exception becomes a Lua error rather than
/// escaping into native code.
/// </summary>
public class LuaFramework_ResourceManagerWrap
{
	/// <summary>
	/// BeginClass names the manager's base class, so methods registered for that base are reachable
	/// from this class's instances too. Every RegFunction call must come before EndClass. "__eq"
	/// and "__tostring" are Lua metamethods, so they run for the == operator and tostring() rather
	/// than being called by name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.ResourceManager), typeof(LuaFramework.Manager));
		L.RegFunction("GetRelativePath", GetRelativePath);
		L.RegFunction("UnloadAssetBundle", UnloadAssetBundle);
		L.RegFunction("LoadAssetAsync", LoadAssetAsync);
		L.RegFunction("LoadAssetSync", LoadAssetSync);
		L.RegFunction("LoadSceneAsync", LoadSceneAsync);
		L.RegFunction("LoadSceneSync", LoadSceneSync);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetRelativePath(System.IntPtr L)
	{
		try
		{
			// The wrapped method is static and takes no receiver, so Lua must call it with a dot;
			// a colon call adds self as one argument and fails this check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string v;
			v = LuaFramework.ResourceManager.GetRelativePath();
			LuaInterface.LuaDLL.lua_pushstring(L, v);
			return 1;
		}
		catch (System.Exception e)
		{
			// Any exception thrown while reading arguments or running the manager call is turned
			// into a Lua error here, so it never unwinds across the native boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UnloadAssetBundle(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The count includes self: mgr:UnloadAssetBundle("ui") gives 2 and takes this branch,
			// while mgr:UnloadAssetBundle("ui", true) gives 3.
			if (count == 2)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// With no flag supplied from Lua, false is passed.
				obj.UnloadAssetBundle(arg0, false);
				return 0;
			}
			else if (count == 3)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
				obj.UnloadAssetBundle(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other argument count raises a Lua error naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ResourceManager.UnloadAssetBundle");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAssetAsync(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The two overloads are chosen by count only; in the four-argument form the type array
			// comes before the callback.
			if (count == 3)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 2);
				LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
				obj.LoadAssetAsync(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 2);
				// Each element of the Lua table must convert to a System.Type.
				System.Type[] arg1 = LuaInterface.ToLua.CheckObjectArray<System.Type>(L, 3);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
				obj.LoadAssetAsync(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ResourceManager.LoadAssetAsync");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAssetSync(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 2);
				UnityEngine.Object[] o = obj.LoadAssetSync(arg0);
				// The loaded objects go back to Lua as a single array value, so the function
				// returns one result.
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 3)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 2);
				System.Type[] arg1 = LuaInterface.ToLua.CheckObjectArray<System.Type>(L, 3);
				UnityEngine.Object[] o = obj.LoadAssetSync(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ResourceManager.LoadAssetSync");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadSceneAsync(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// The AsyncOperation returned by the manager is handed to Lua so the script can
				// track the load.
				UnityEngine.AsyncOperation o = obj.LoadSceneAsync(arg0);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// The load mode arrives as a boxed enum and is checked against LoadSceneMode
				// before the unboxing cast.
				UnityEngine.SceneManagement.LoadSceneMode arg1 = (UnityEngine.SceneManagement.LoadSceneMode)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.SceneManagement.LoadSceneMode));
				UnityEngine.AsyncOperation o = obj.LoadSceneAsync(arg0, arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ResourceManager.LoadSceneAsync");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadSceneSync(System.IntPtr L)
	{
		try
		{
			// The synchronous scene load has a single form with a required load mode; unlike
			// LoadSceneAsync, it provides no two-argument variant.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.ResourceManager obj = (LuaFramework.ResourceManager)LuaInterface.ToLua.CheckObject<LuaFramework.ResourceManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.SceneManagement.LoadSceneMode arg1 = (UnityEngine.SceneManagement.LoadSceneMode)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.SceneManagement.LoadSceneMode));
			obj.LoadSceneSync(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both sides are cast to UnityEngine.Object, so Unity's overloaded == decides the
			// result, and a destroyed object compares equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
