/*
 * Exposes ExtractView, a LuaFramework.View, to Lua. It offers instance methods for file and
 * directory work, each taking the view in slot 1 and one or two paths after it, plus three
 * read-only string fields. Every method wrapper checks an exact argument count, reads its
 * arguments in slot order and forwards them to the ExtractView instance. Where a bool, string or
 * byte array is returned, the wrapper pushes it back. Exceptions from the file operations reach
 * Lua as errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class ExtractViewWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ExtractView), typeof(LuaFramework.View), null);
		L.RegFunction("SetExtractResult", new LuaCSFunction(ExtractViewWrap.SetExtractResult));
		L.RegFunction("ClearDirectory", new LuaCSFunction(ExtractViewWrap.ClearDirectory));
		L.RegFunction("CreateDirForFilePath", new LuaCSFunction(ExtractViewWrap.CreateDirForFilePath));
		L.RegFunction("CopyFile", new LuaCSFunction(ExtractViewWrap.CopyFile));
		L.RegFunction("WriteAllBytes", new LuaCSFunction(ExtractViewWrap.WriteAllBytes));
		L.RegFunction("ReadAllText", new LuaCSFunction(ExtractViewWrap.ReadAllText));
		L.RegFunction("ReadAllBytes", new LuaCSFunction(ExtractViewWrap.ReadAllBytes));
		L.RegFunction("Exists", new LuaCSFunction(ExtractViewWrap.Exists));
		L.RegFunction("__eq", new LuaCSFunction(ExtractViewWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar with a getter and a null setter makes these names readable but not assignable
		// from Lua. Each getter pushes a fixed literal.
		L.RegVar("ExtractFile", new LuaCSFunction(ExtractViewWrap.get_ExtractFile), null);
		L.RegVar("BundlePath", new LuaCSFunction(ExtractViewWrap.get_BundlePath), null);
		L.RegVar("LuaName", new LuaCSFunction(ExtractViewWrap.get_LuaName), null);
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetExtractResult(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are required: the view and a value that luaL_checkboolean accepts as a
			// boolean.
			ToLua.CheckArgsCount(L, 2);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			bool isSuccess = LuaDLL.luaL_checkboolean(L, 2);
			extractView.SetExtractResult(isSuccess);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearDirectory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckObject<ExtractView> requires slot 1 to hold an ExtractView, so Lua must call
			// view:ClearDirectory(path) with colon syntax or pass the view explicitly. The same
			// holds for every method here.
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string path = ToLua.CheckString(L, 2);
			extractView.ClearDirectory(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateDirForFilePath(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string filePath = ToLua.CheckString(L, 2);
			extractView.CreateDirForFilePath(filePath);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyFile(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments are required: the view, the source path and the destination path,
			// forwarded in that order.
			ToLua.CheckArgsCount(L, 3);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string srcPath = ToLua.CheckString(L, 2);
			string dstPath = ToLua.CheckString(L, 3);
			extractView.CopyFile(srcPath, dstPath);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WriteAllBytes(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string path = ToLua.CheckString(L, 2);
			// Slot 3 is read as a byte array before the write, so a value that cannot be read that
			// way fails before any file is touched.
			byte[] bytes = ToLua.CheckByteBuffer(L, 3);
			extractView.WriteAllBytes(path, bytes);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReadAllText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string fullpath = ToLua.CheckString(L, 2);
			string text = extractView.ReadAllText(fullpath);
			// The file text goes back to Lua as a single string result.
			LuaDLL.lua_pushstring(L, text);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReadAllBytes(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string fullpath = ToLua.CheckString(L, 2);
			byte[] array = extractView.ReadAllBytes(fullpath);
			// ToLua.Push hands the byte array back to Lua as the one return value.
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Exists(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ExtractView extractView = (ExtractView)ToLua.CheckObject<ExtractView>(L, 1);
			string filePath = ToLua.CheckString(L, 2);
			// The bool from ExtractView.Exists is pushed as the single result.
			bool v = extractView.Exists(filePath);
			LuaDLL.lua_pushboolean(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool v = lhs == rhs;
			LuaDLL.lua_pushboolean(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExtractFile(IntPtr L)
	{
		int result;
		try
		{
			// The getter never looks at the stack, so it pushes this same literal whatever object
			// the field is read from.
			LuaDLL.lua_pushstring(L, "extract.txt");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BundlePath(IntPtr L)
	{
		int result;
		try
		{
			// This fixed name is pushed the same way as ExtractFile, with no instance needed.
			LuaDLL.lua_pushstring(L, "extract.unity3d");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LuaName(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "ExtractResource");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
