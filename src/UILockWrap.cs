/// <summary>
/// Exposes the UILock component to Lua scripts through the ToLua binding layer. Register declares
/// UILock as a Lua class and maps Lua names to the static callbacks below. Each callback reads its
/// arguments from the Lua stack at L, calls the matching UILock member, pushes any result and
/// returns how many values it pushed. A .NET exception thrown inside a callback is caught and
/// passed to toluaL_exception, so it is reported to Lua as an error instead of crossing the native
/// boundary.
/// </summary>
public class UILockWrap 
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing UIBase as the base type links this class to UIBase's binding. Every RegFunction
		// and RegVar call must sit between this call and EndClass.
		L.BeginClass(typeof(UILock), typeof(UIBase));
		L.RegFunction("OpenUI", OpenUI);
		L.RegFunction("CloseUI", CloseUI);
		L.RegFunction("ClickNum", ClickNum);
		L.RegFunction("ClickClose", ClickClose);
		L.RegFunction("ClickOpenCamera", ClickOpenCamera);
		// Binding __eq lets Lua's == on two UILock values run op_Equality below instead of
		// comparing raw userdata.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter. Instance is static, so its callbacks never read a
		// self value from index 1.
		L.RegVar("Instance", get_Instance, set_Instance);
		L.RegVar("textArray", get_textArray, set_textArray);
		L.RegVar("buttonArray", get_buttonArray, set_buttonArray);
		L.RegVar("panelObj", get_panelObj, set_panelObj);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OpenUI(System.IntPtr L)
	{
		try
		{
			// The argument count picks the overload. Zero arguments passes null, one argument
			// passes an array, and any other count is rejected.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UILock.OpenUI(null);
				return 0;
			}
			else if (count == 1)
			{
				// For example, UILock.OpenUI({a, b}) from Lua gives a count of 1, and the table
				// becomes an object[] of two elements.
				object[] a1 = LuaInterface.ToLua.CheckObjectArray(L, 1);
				UILock.OpenUI(a1);
				return 0;
			}
			else
			{
				// A call with two or more arguments ends here and raises a Lua error instead of
				// calling UILock.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UILock.OpenUI");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UILock.CloseUI();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClickNum(System.IntPtr L)
	{
		try
		{
			// A Lua colon call such as obj:ClickNum(go) puts obj at index 1 and go at index 2, so
			// exactly two arguments are required.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UILock obj = (UILock)LuaInterface.ToLua.CheckObject<UILock>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.ClickNum(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClickClose(System.IntPtr L)
	{
		try
		{
			// The only argument is the UILock instance itself, taken from the colon call.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UILock obj = (UILock)LuaInterface.ToLua.CheckObject<UILock>(L, 1);
			obj.ClickClose();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClickOpenCamera(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UILock obj = (UILock)LuaInterface.ToLua.CheckObject<UILock>(L, 1);
			obj.ClickOpenCamera();
			return 0;
		}
		catch(System.Exception e)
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
			// Both sides are cast to UnityEngine.Object, so == uses Unity's overloaded equality,
			// which treats a destroyed object as equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One value, the boolean result, was pushed.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, UILock.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_textArray(System.IntPtr L)
	{
		// o is declared outside the try block so the catch block can pass what was read from index
		// 1, possibly null, to toluaL_exception together with the nil-index message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UILock self = (UILock)o;
			UnityEngine.UI.Text[] ret = self.textArray;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index textArray on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_buttonArray(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UILock self = (UILock)o;
			UnityEngine.UI.Button[] ret = self.buttonArray;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index buttonArray on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_panelObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UILock self = (UILock)o;
			UnityEngine.GameObject ret = self.panelObj;
			// GameObject is a sealed type, so it is pushed with PushSealed instead of the general
			// Push used for the arrays.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index panelObj on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Instance(System.IntPtr L)
	{
		try
		{
			// In a property assignment, the new value sits at index 2. CheckObject throws when
			// that value is not a UILock, and the catch block turns the exception into a Lua
			// error.
			UILock arg0 = (UILock)LuaInterface.ToLua.CheckObject<UILock>(L, 2);
			UILock.Instance = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_textArray(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UILock self = (UILock)o;			
			// CheckObjectArray converts the Lua value at index 2 into a Text[]. A value that
			// cannot be converted throws, so the field is left unchanged.
			UnityEngine.UI.Text[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.UI.Text>(L, 2);
			self.textArray = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index textArray on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_buttonArray(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UILock self = (UILock)o;			
			UnityEngine.UI.Button[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.UI.Button>(L, 2);
			self.buttonArray = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index buttonArray on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_panelObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UILock self = (UILock)o;
			// The value is checked as a GameObject before assignment, so a wrong type fails before
			// panelObj is overwritten.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			self.panelObj = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index panelObj on a nil value");
		}        
	}
}
