/*
 * Binds XxxTaskCreate into ToLua as a Lua class with MonoBehaviour as its base type, exposing two
 * methods that build a MyBehaviorTree from a Lua table, plus equality and tostring. Each callback
 * checks its arguments, calls the C# method, pushes the result, returns the count and turns
 * exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class XxxTaskCreateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(XxxTaskCreate), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CreateTaskBTree", new LuaCSFunction(XxxTaskCreateWrap.CreateTaskBTree));
		L.RegFunction("CreateTaskBTreeForStory", new LuaCSFunction(XxxTaskCreateWrap.CreateTaskBTreeForStory));
		L.RegFunction("__eq", new LuaCSFunction(XxxTaskCreateWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateTaskBTree(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments: the XxxTaskCreate instance in slot 1 and a table in slot 2,
			// so Lua calls creator:CreateTaskBTree(tbl).
			ToLua.CheckArgsCount(L, 2);
			XxxTaskCreate xxxTaskCreate = (XxxTaskCreate)ToLua.CheckObject<XxxTaskCreate>(L, 1);
			LuaTable luaTable = ToLua.CheckLuaTable(L, 2);
			MyBehaviorTree myBehaviorTree = xxxTaskCreate.CreateTaskBTree(luaTable);
			// The built tree is pushed back as the single return value.
			ToLua.PushObject(L, myBehaviorTree);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateTaskBTreeForStory(IntPtr L)
	{
		int result;
		try
		{
			// Same contract as CreateTaskBTree, with the table passed through as story data.
			ToLua.CheckArgsCount(L, 2);
			XxxTaskCreate xxxTaskCreate = (XxxTaskCreate)ToLua.CheckObject<XxxTaskCreate>(L, 1);
			LuaTable storyData = ToLua.CheckLuaTable(L, 2);
			MyBehaviorTree myBehaviorTree = xxxTaskCreate.CreateTaskBTreeForStory(storyData);
			ToLua.PushObject(L, myBehaviorTree);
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
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
