/// <summary>
/// Binds LuaFramework.PanelManager into Lua so scripts can create, close and query panels, fetch
/// the UI camera, read the next sort number and install a create callback. Register declares each
/// entry under its Lua name. Each callback reads its arguments from the Lua stack with self at
/// index 1, calls the matching PanelManager method, pushes any result and returns how many values
/// it pushed. Overloads are chosen at run time from the argument count and, for CreatePanel, the
/// type of the third argument. A C# exception is turned into a Lua error by toluaL_exception.
/// </summary>
public class LuaFramework_PanelManagerWrap
{
	public LuaFramework_PanelManagerWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		// Declaring Manager as the base lets lookups not found here fall through to the Manager
		// binding.
		L.BeginClass(typeof(LuaFramework.PanelManager), typeof(LuaFramework.Manager), null);
		L.RegFunction("GetUICamera", (LuaInterface.LuaCSFunction)GetUICamera);
		L.RegFunction("CreatePanel", (LuaInterface.LuaCSFunction)CreatePanel);
		L.RegFunction("ClosePanel", (LuaInterface.LuaCSFunction)ClosePanel);
		L.RegFunction("IsOpenPanel", (LuaInterface.LuaCSFunction)IsOpenPanel);
		L.RegFunction("SetCreateHandler", (LuaInterface.LuaCSFunction)SetCreateHandler);
		L.RegFunction("__eq", (LuaInterface.LuaCSFunction)op_Equality);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// No setter is registered, so Lua can only read NextSortNum.
		L.RegVar("NextSortNum", (LuaInterface.LuaCSFunction)get_NextSortNum, null);
		// Registered as a plain function: calling CreateHandler(fn) or CreateHandler(fn, tbl) from
		// Lua builds a C# delegate that SetCreateHandler can accept.
		L.RegFunction("CreateHandler", (LuaInterface.LuaCSFunction)LuaFramework_PanelManager_CreateHandler);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetUICamera(System.IntPtr L)
	{
		try
		{
			// The only argument is the PanelManager instance, passed as self by a colon call.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
			UnityEngine.Camera o = obj.GetUICamera();
			LuaInterface.ToLua.PushSealed<UnityEngine.Camera>(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreatePanel(System.IntPtr L)
	{
		try
		{
			// With a colon call, mgr:CreatePanel("Login") gives count 2, while
			// mgr:CreatePanel("Login", tbl) or mgr:CreatePanel("Login", true) gives count 3.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
				UnityEngine.GameObject o = obj.CreatePanel(arg0);
				LuaInterface.ToLua.PushSealed<UnityEngine.GameObject>(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<LuaInterface.LuaTable>(L, 3))
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.ToLuaTable(L, 3);
				UnityEngine.GameObject o = obj.CreatePanel(arg0, arg1);
				LuaInterface.ToLua.PushSealed<UnityEngine.GameObject>(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<System.Boolean>(L, 3))
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
				System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				UnityEngine.GameObject o = obj.CreatePanel(arg0, arg1);
				LuaInterface.ToLua.PushSealed<UnityEngine.GameObject>(L, o);
				return 1;
			}
			else
			{
				// Any other count, for example 1 or 4 arguments, ends here.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PanelManager.CreatePanel");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClosePanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ClosePanel(arg0);
			// Zero results: ClosePanel hands nothing back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsOpenPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.IsOpenPanel(arg0);
			LuaInterface.ToLua.PushSealed<UnityEngine.GameObject>(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetCreateHandler(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With only self on the stack, the parameterless SetCreateHandler overload is used.
			if (count == 1)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
				obj.SetCreateHandler();
				return 0;
			}
			else if (count == 2)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject<LuaFramework.PanelManager>(L, 1);
				// Argument 2 must convert to a CreateHandler delegate, such as one built by the
				// CreateHandler function registered above.
				LuaFramework.PanelManager.CreateHandler arg0 = (LuaFramework.PanelManager.CreateHandler)LuaInterface.ToLua.CheckDelegate<LuaFramework.PanelManager.CreateHandler>(L, 2);
				obj.SetCreateHandler(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PanelManager.SetCreateHandler");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object a = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object o2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// A destroyed panel compares equal to nil because Unity's == is used.
			var o = a == o2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NextSortNum(System.IntPtr L)
	{
		try
		{
			// NextSortNum is static, so no instance is read from the stack and any arguments are
			// ignored.
			LuaInterface.LuaDLL.lua_pushinteger(L, LuaFramework.PanelManager.NextSortNum);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LuaFramework_PanelManager_CreateHandler(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// The Lua function is required in every branch, so it is checked before the count is
			// used.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// Count 1 wraps the function alone; any other count takes argument 2 as a table bound
			// to the function.
			if (count == 1)
			{
				System.Delegate d = LuaInterface.DelegateTraits<LuaFramework.PanelManager.CreateHandler>.Create(arg0);
				LuaInterface.ToLua.Push(L, d);
			}
			else
			{
				LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate d = LuaInterface.DelegateTraits<LuaFramework.PanelManager.CreateHandler>.Create(arg0, arg1);
				LuaInterface.ToLua.Push(L, d);
			}

			// Both branches push exactly one delegate.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

}
