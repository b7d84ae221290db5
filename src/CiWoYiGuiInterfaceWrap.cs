/// <summary>
/// Exposes CiWoYiGuiInterface to Lua through the tolua runtime. Register declares the class in the
/// Lua state with EventInterface as its base, then binds one instance method, an equality and a
/// tostring metamethod, ten static fields and three instance fields. Each binding is a static
/// callback that reads its arguments from the Lua stack by slot index, calls or touches the C#
/// member, pushes any result and returns the number of values pushed. Any C# exception inside a
/// callback is caught and turned into a Lua error rather than escaping across the native boundary.
/// </summary>
public class CiWoYiGuiInterfaceWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, or the names are
	/// not attached to this class's Lua metatable; passing EventInterface lets Lua reach members
	/// registered for that base type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CiWoYiGuiInterface), typeof(EventInterface));
		L.RegFunction("PlayAnim", PlayAnim);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter: reading the name from Lua runs the getter and
		// assigning to it runs the setter.
		L.RegVar("Empty", get_Empty, set_Empty);
		L.RegVar("KaiMen", get_KaiMen, set_KaiMen);
		L.RegVar("GuanMen", get_GuanMen, set_GuanMen);
		L.RegVar("KaiChouTi", get_KaiChouTi, set_KaiChouTi);
		L.RegVar("GuanChouTi", get_GuanChouTi, set_GuanChouTi);
		// These five hold integers, while the five names above hold strings; the matching
		// callbacks push and check those two types.
		L.RegVar("Empty_ID", get_Empty_ID, set_Empty_ID);
		L.RegVar("KaiMen_ID", get_KaiMen_ID, set_KaiMen_ID);
		L.RegVar("GuanMen_ID", get_GuanMen_ID, set_GuanMen_ID);
		L.RegVar("KaiChouTi_ID", get_KaiChouTi_ID, set_KaiChouTi_ID);
		L.RegVar("GuanChouTi_ID", get_GuanChouTi_ID, set_GuanChouTi_ID);
		// These three are instance fields, so their callbacks take the object from stack slot 1,
		// unlike the static ones above.
		L.RegVar("drawerObj", get_drawerObj, set_drawerObj);
		L.RegVar("interAnimEnable", get_interAnimEnable, set_interAnimEnable);
		L.RegVar("animator", get_animator, set_animator);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets this static method be handed to the native Lua runtime as a LuaCSFunction
	/// on ahead-of-time compiled platforms; every callback below carries it for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayAnim(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly two stack values are required, the instance in slot 1 and a string in slot
			// 2; any other count, or a slot 1 that is not a CiWoYiGuiInterface, raises a Lua
			// error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CiWoYiGuiInterface obj = (CiWoYiGuiInterface)LuaInterface.ToLua.CheckObject<CiWoYiGuiInterface>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.PlayAnim(arg0);
			// PlayAnim returns nothing, so the callback reports zero results to Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			// toluaL_exception raises the exception as a Lua error; its return value is what the
			// callback hands back.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject so either side may be nil, and the casts
			// make UnityEngine.Object's overloaded == decide the result, so a destroyed object
			// compares equal to nil; an argument that is not a UnityEngine.Object fails the cast
			// and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Empty(System.IntPtr L)
	{
		int result;
		try
		{
			// Static getters read the class field directly and look at no stack slot, so the same
			// value comes back whichever object Lua indexes.
			LuaInterface.LuaDLL.lua_pushstring(L, CiWoYiGuiInterface.Empty);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KaiMen(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, CiWoYiGuiInterface.KaiMen);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuanMen(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, CiWoYiGuiInterface.GuanMen);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KaiChouTi(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, CiWoYiGuiInterface.KaiChouTi);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuanChouTi(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, CiWoYiGuiInterface.GuanChouTi);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Empty_ID(System.IntPtr L)
	{
		int result;
		try
		{
			// The int field is pushed as a Lua integer, one result.
			LuaInterface.LuaDLL.lua_pushinteger(L, CiWoYiGuiInterface.Empty_ID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KaiMen_ID(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, CiWoYiGuiInterface.KaiMen_ID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuanMen_ID(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, CiWoYiGuiInterface.GuanMen_ID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KaiChouTi_ID(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, CiWoYiGuiInterface.KaiChouTi_ID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuanChouTi_ID(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, CiWoYiGuiInterface.GuanChouTi_ID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_drawerObj(System.IntPtr L)
	{
		// obj is declared before the try so the catch can pass it to toluaL_exception, which can
		// use the given message when the instance in slot 1 turned out to be nil.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			CiWoYiGuiInterface self = (CiWoYiGuiInterface)obj;
			UnityEngine.GameObject ret = self.drawerObj;
			// PushSealed pushes the GameObject with the metatable of exactly that type; a null
			// field reaches Lua as nil.
			LuaInterface.ToLua.PushSealed<UnityEngine.GameObject>(L, ret);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index drawerObj on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_interAnimEnable(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			CiWoYiGuiInterface self = (CiWoYiGuiInterface)obj;
			bool ret = self.interAnimEnable;
			// The bool is pushed as a Lua boolean, not a number.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index interAnimEnable on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_animator(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			CiWoYiGuiInterface self = (CiWoYiGuiInterface)obj;
			UnityEngine.Animator ret = self.animator;
			// As with drawerObj, the Animator is pushed under its exact type's metatable.
			LuaInterface.ToLua.PushSealed<UnityEngine.Animator>(L, ret);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index animator on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Empty(System.IntPtr L)
	{
		int result;
		try
		{
			// In a setter Lua places the target in slot 1 and the new value in slot 2; static
			// setters ignore slot 1 and write the class field, so the change is seen through every
			// instance.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			CiWoYiGuiInterface.Empty = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KaiMen(System.IntPtr L)
	{
		int result;
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			CiWoYiGuiInterface.KaiMen = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuanMen(System.IntPtr L)
	{
		int result;
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			CiWoYiGuiInterface.GuanMen = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KaiChouTi(System.IntPtr L)
	{
		int result;
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			CiWoYiGuiInterface.KaiChouTi = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuanChouTi(System.IntPtr L)
	{
		int result;
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			CiWoYiGuiInterface.GuanChouTi = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Empty_ID(System.IntPtr L)
	{
		int result;
		try
		{
			// luaL_checknumber raises a Lua error if slot 2 is not a number; the cast to int
			// truncates toward zero, so 3.7 is stored as 3 and -2.9 as -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			CiWoYiGuiInterface.Empty_ID = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KaiMen_ID(System.IntPtr L)
	{
		int result;
		try
		{
			// Same truncating conversion as Empty_ID: only the whole part of the Lua number is
			// kept.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			CiWoYiGuiInterface.KaiMen_ID = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuanMen_ID(System.IntPtr L)
	{
		int result;
		try
		{
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			CiWoYiGuiInterface.GuanMen_ID = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KaiChouTi_ID(System.IntPtr L)
	{
		int result;
		try
		{
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			CiWoYiGuiInterface.KaiChouTi_ID = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuanChouTi_ID(System.IntPtr L)
	{
		int result;
		try
		{
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			CiWoYiGuiInterface.GuanChouTi_ID = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_drawerObj(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The instance comes from slot 1 and the new value from slot 2; a bad value in slot 2
			// fails before the field is changed.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			CiWoYiGuiInterface self = (CiWoYiGuiInterface)obj;
			// CheckObject checks slot 2 against GameObject before the cast, so a value of another
			// type raises a Lua error instead of an invalid cast.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			self.drawerObj = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index drawerObj on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_interAnimEnable(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			CiWoYiGuiInterface self = (CiWoYiGuiInterface)obj;
			// luaL_checkboolean requires a real Lua boolean in slot 2, so a number such as 1 is
			// rejected rather than read as true.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.interAnimEnable = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index interAnimEnable on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_animator(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			CiWoYiGuiInterface self = (CiWoYiGuiInterface)obj;
			// The Animator is type-checked against slot 2 in the same way as drawerObj before it
			// replaces the field.
			UnityEngine.Animator arg0 = (UnityEngine.Animator)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Animator));
			self.animator = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index animator on a nil value");
		}
		return result;
	}
}
