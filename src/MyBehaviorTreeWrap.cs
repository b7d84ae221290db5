/*
 * Exposes MyBehaviorTree to Lua through the ToLua binding. Register declares the class with object
 * as its base and maps each Lua-visible name to one of the static callbacks below; resetHandler
 * and curState are exposed as getter/setter pairs. Each callback reads its arguments from the Lua
 * stack, calls the matching MyBehaviorTree member, pushes any result and returns how many values
 * it pushed. Exceptions are caught inside every callback and passed to toluaL_exception, so they
 * surface as Lua errors. The BTreeStartHandler and BTreeEndHandler entries build C# delegates from
 * Lua functions, and AddStartHandler, AddCompleteHandler and the resetHandler setter accept those
 * delegates.
 */
using System;
using LuaInterface;
using UnityEngine;

public class MyBehaviorTreeWrap
{
	/// <summary>
	/// Every RegFunction and RegVar between BeginClass and EndClass attaches to MyBehaviorTree, so
	/// new registrations must stay inside that pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MyBehaviorTree), typeof(object), null);
		L.RegFunction("AddStartHandler", AddStartHandler);
		L.RegFunction("AddCompleteHandler", AddCompleteHandler);
		L.RegFunction("GetBlackboard", GetBlackboard);
		L.RegFunction("SetRootNode", SetRootNode);
		L.RegFunction("GetRootNode", GetRootNode);
		L.RegFunction("Update", Update);
		L.RegFunction("Reset", Reset);
		L.RegFunction("New", _CreateMyBehaviorTree);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so Lua reads and writes tree.resetHandler and
		// tree.curState as if they were plain fields.
		L.RegVar("resetHandler", get_resetHandler, set_resetHandler);
		L.RegVar("curState", get_curState, set_curState);
		// These are registered as functions rather than variables: calling
		// MyBehaviorTree.BTreeStartHandler(fn) from Lua returns a delegate that wraps fn.
		L.RegFunction("BTreeStartHandler", MyBehaviorTree_BTreeStartHandler);
		L.RegFunction("BTreeEndHandler", MyBehaviorTree_BTreeEndHandler);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMyBehaviorTree(IntPtr L)
	{
		int result;
		try
		{
			// The argument count selects the constructor form. New() builds a tree with an empty
			// start event, New(name) passes the string through, and any other count raises a Lua
			// error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				MyBehaviorTree obj = new MyBehaviorTree(string.Empty);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else if (num == 1)
			{
				string startEvent = ToLua.CheckString(L, 1);
				MyBehaviorTree obj2 = new MyBehaviorTree(startEvent);
				ToLua.PushObject(L, obj2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MyBehaviorTree.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddStartHandler(IntPtr L)
	{
		int result;
		try
		{
			// The count of 2 includes the tree itself, so Lua calls tree:AddStartHandler(handler).
			// Slot 2 must be something CheckDelegate can turn into a BTreeStartHandler.
			ToLua.CheckArgsCount(L, 2);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			MyBehaviorTree.BTreeStartHandler handler = (MyBehaviorTree.BTreeStartHandler)ToLua.CheckDelegate<MyBehaviorTree.BTreeStartHandler>(L, 2);
			myBehaviorTree.AddStartHandler(handler);
			// Returns 0 because nothing is pushed back to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCompleteHandler(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			// The completion handler has the BTreeEndHandler type, which is the same type the
			// resetHandler field holds.
			MyBehaviorTree.BTreeEndHandler handler = (MyBehaviorTree.BTreeEndHandler)ToLua.CheckDelegate<MyBehaviorTree.BTreeEndHandler>(L, 2);
			myBehaviorTree.AddCompleteHandler(handler);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBlackboard(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the tree, called as tree:GetBlackboard(), and returns one value: the
			// blackboard object.
			ToLua.CheckArgsCount(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			Blackboard blackboard = myBehaviorTree.GetBlackboard();
			ToLua.PushObject(L, blackboard);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRootNode(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			Node rootNode = (Node)ToLua.CheckObject<Node>(L, 2);
			myBehaviorTree.SetRootNode(rootNode);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRootNode(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			Node rootNode = myBehaviorTree.GetRootNode();
			ToLua.PushObject(L, rootNode);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			// The state returned by this tick goes back to Lua as the single return value.
			BTreeState bTreeState = myBehaviorTree.Update();
			ToLua.Push(L, bTreeState);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)ToLua.CheckObject<MyBehaviorTree>(L, 1);
			myBehaviorTree.Reset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_resetHandler(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception. If slot 1
		// is nil or not a MyBehaviorTree, the cast or the field read throws, and the error is
		// reported with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)obj;
			MyBehaviorTree.BTreeEndHandler resetHandler = myBehaviorTree.resetHandler;
			ToLua.Push(L, resetHandler);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index resetHandler on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curState(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)obj;
			BTreeState curState = myBehaviorTree.curState;
			ToLua.Push(L, curState);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curState on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_resetHandler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)obj;
			// Unlike the getter, this setter validates the new value with CheckDelegate first, so
			// a non-delegate argument fails before the field is overwritten.
			MyBehaviorTree.BTreeEndHandler resetHandler = (MyBehaviorTree.BTreeEndHandler)ToLua.CheckDelegate<MyBehaviorTree.BTreeEndHandler>(L, 2);
			myBehaviorTree.resetHandler = resetHandler;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index resetHandler on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curState(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyBehaviorTree myBehaviorTree = (MyBehaviorTree)obj;
			// The value must pass CheckObject as a BTreeState before assignment, so a bad argument
			// leaves curState unchanged.
			BTreeState curState = (BTreeState)ToLua.CheckObject(L, 2, typeof(BTreeState));
			myBehaviorTree.curState = curState;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curState on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MyBehaviorTree_BTreeStartHandler(IntPtr L)
	{
		int result;
		try
		{
			// With one argument, the Lua function is wrapped on its own. With two or more, slot 2
			// must be a table that Create binds as self, for example
			// BTreeStartHandler(obj.OnStart, obj); any slots after 2 are ignored. Zero arguments
			// fail in CheckLuaFunction.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate @delegate = DelegateTraits<MyBehaviorTree.BTreeStartHandler>.Create(func);
				ToLua.Push(L, @delegate);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate delegate2 = DelegateTraits<MyBehaviorTree.BTreeStartHandler>.Create(func, self);
				ToLua.Push(L, delegate2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MyBehaviorTree_BTreeEndHandler(IntPtr L)
	{
		int result;
		try
		{
			// Builds the delegate the same way as the start-handler factory, but the result is a
			// BTreeEndHandler, the type expected by AddCompleteHandler and resetHandler.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate @delegate = DelegateTraits<MyBehaviorTree.BTreeEndHandler>.Create(func);
				ToLua.Push(L, @delegate);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate delegate2 = DelegateTraits<MyBehaviorTree.BTreeEndHandler>.Create(func, self);
				ToLua.Push(L, delegate2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
