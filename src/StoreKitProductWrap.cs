/*
 * Exposes StoreKitProduct to Lua as a value: New pushes a fresh default instance by value, and
 * five string fields get getter and setter callbacks alongside an explicit ToString. Because Lua
 * holds its own copy, each setter edits a copy read from stack index 1. It then writes that copy
 * back with SetBack so the change reaches the Lua variable. Getters push the field as a Lua string
 * and return 1, and setters return 0. Any exception inside a try block is turned into a Lua error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class StoreKitProductWrap
{
	public static void Register(LuaState L)
	{
		// No base type is given, so the class is registered without a parent binding in Lua.
		L.BeginClass(typeof(StoreKitProduct), null, null);
		L.RegFunction("ToString", ToString);
		L.RegFunction("New", _CreateStoreKitProduct);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("localizedTitle", get_localizedTitle, set_localizedTitle);
		L.RegVar("localizedDescription", get_localizedDescription, set_localizedDescription);
		L.RegVar("priceSymbol", get_priceSymbol, set_priceSymbol);
		L.RegVar("localPrice", get_localPrice, set_localPrice);
		L.RegVar("identifier", get_identifier, set_identifier);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 _CreateStoreKitProduct(IntPtr L)
	{
		// Arguments are ignored here, and unlike the other callbacks there is no try block, so
		// StoreKitProduct.New(x) still returns a default instance.
		ToLua.PushValue(L, new StoreKitProduct());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 ToString(IntPtr L)
	{
		try
		{
			// ToString checks the argument count and uses CheckObject to check the type, so a
			// wrong argument gets a typed error. The field accessors only cast and rely on their
			// catch.
			ToLua.CheckArgsCount(L, 1);
			StoreKitProduct obj = (StoreKitProduct)ToLua.CheckObject(L, 1, typeof(StoreKitProduct));
			System.String o = obj.ToString();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_localizedTitle(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject returns what sits at index 1, and the cast below fails for any other type,
			// reaching the catch with o already set.
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String ret = obj.localizedTitle;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localizedTitle on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_localizedDescription(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String ret = obj.localizedDescription;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localizedDescription on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_priceSymbol(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String ret = obj.priceSymbol;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index priceSymbol on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_localPrice(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String ret = obj.localPrice;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localPrice on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 get_identifier(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String ret = obj.identifier;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index identifier on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_localizedTitle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			// CheckString rejects a non-string argument 2 before the field is touched.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.localizedTitle = arg0;
			// obj is a copy of the Lua value, so without SetBack the new title would be lost when
			// the callback returns; every setter below repeats this write-back.
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localizedTitle on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_localizedDescription(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.localizedDescription = arg0;
			// The same write-back applies for the description; skipping it would leave the
			// caller's value unchanged.
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localizedDescription on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_priceSymbol(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.priceSymbol = arg0;
			// The updated copy replaces the value at index 1 in place, so the Lua-side product now
			// carries the new price symbol.
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index priceSymbol on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_localPrice(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.localPrice = arg0;
			// localPrice is held as a string like the other fields, so CheckString rather than a
			// number check guards it.
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localPrice on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static Int32 set_identifier(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			StoreKitProduct obj = (StoreKitProduct)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.identifier = arg0;
			// Writing back to index 1 updates the value the Lua caller passed in, here with the
			// new identifier.
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index identifier on a nil value");
		}
	}
}
