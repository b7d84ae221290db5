/*
 * Exposes the SwipeStain component to Lua scripts through the ToLua binding layer. Register builds
 * the Lua class table and maps Lua names to the static callbacks below. Each callback reads its
 * arguments off the Lua stack, calls into SwipeStain, pushes any result and returns how many
 * values it pushed. Accessors take the component instance from stack slot 1, and exceptions are
 * turned into Lua errors rather than leaving the callback.
 */
using System;
using LuaInterface;

public class SwipeStainWrap
{
	public static void Register(LuaState L)
	{
		// Registering MonoBehaviour as the base lets Lua code reach inherited members through the
		// base class table; registration must sit between BeginClass and EndClass.
		L.BeginClass(typeof(SwipeStain), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CalcOpaquePixelCount", CalcOpaquePixelCount);
		L.RegFunction("WipeDot", WipeDot);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so Lua field reads and writes on an
		// instance go through them.
		L.RegVar("opaqueNum", get_opaqueNum, set_opaqueNum);
		L.RegVar("completeNum", get_completeNum, set_completeNum);
		L.RegVar("opaquePixelCount", get_opaquePixelCount, set_opaquePixelCount);
		L.RegVar("modifiedPixelCount", get_modifiedPixelCount, set_modifiedPixelCount);
		L.RegVar("texWidth", get_texWidth, set_texWidth);
		// A null setter makes handleSuccess read-only from Lua.
		L.RegVar("handleSuccess", get_handleSuccess, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalcOpaquePixelCount(IntPtr L)
	{
		try
		{
			// Requires exactly two stack values; this static call takes no instance in slot 1.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)ToLua.CheckObject(L, 1, typeof(UnityEngine.Texture2D));
			// The Lua number arrives as a double and is narrowed to float.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			int o = SwipeStain.CalcOpaquePixelCount(arg0, arg1);
			LuaDLL.lua_pushinteger(L, o);
			// The return value tells Lua how many results were pushed: one integer here.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WipeDot(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// For an instance method, slot 1 holds the component itself (the colon-call receiver),
			// so the real arguments start at slot 2.
			SwipeStain obj = (SwipeStain)ToLua.CheckObject<SwipeStain>(L, 1);
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			// The cast truncates toward zero, so a Lua value of 2.9 becomes 2.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.WipeDot(arg0, arg1);
			// Nothing is pushed, so Lua sees no return values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject so either side may be nil.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == runs here, so a destroyed component compares
			// equal to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_opaqueNum(IntPtr L)
	{
		// Declared outside the try so the catch can hand whatever was read to toluaL_exception
		// along with the nil-index message.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			float ret = target.opaqueNum;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index opaqueNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_completeNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			float ret = target.completeNum;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index completeNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_opaquePixelCount(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			// Exposed to Lua as a plain float, not an integer.
			float ret = target.opaquePixelCount;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index opaquePixelCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_modifiedPixelCount(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			float ret = target.modifiedPixelCount;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index modifiedPixelCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_texWidth(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			// Unlike the float fields, texWidth is pushed as a Lua integer.
			int ret = target.texWidth;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index texWidth on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_handleSuccess(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			// Pushed as a Lua boolean, so scripts can test it directly in conditions.
			bool ret = target.handleSuccess;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index handleSuccess on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_opaqueNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			// Slot 2 holds the value being assigned; luaL_checknumber raises a Lua error if it is
			// not a number.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			target.opaqueNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index opaqueNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_completeNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			target.completeNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index completeNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_opaquePixelCount(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			target.opaquePixelCount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index opaquePixelCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_modifiedPixelCount(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			target.modifiedPixelCount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index modifiedPixelCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_texWidth(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			SwipeStain target = (SwipeStain)obj;
			// Truncates like WipeDot's argument: assigning 255.7 from Lua stores 255.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			target.texWidth = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index texWidth on a nil value");
		}
	}
}
