/// <summary>
/// Exposes a sound manager class to Lua through ToLua, splitting it into background-sound calls and
/// effect-sound calls. Effect playback returns an integer that Lua passes back to the query, pause,
/// resume and stop calls to refer to one playing effect. Each callback checks the argument count,
/// reads self from stack index 1 and the arguments after it, calls the manager and pushes at most
/// one result. Register must run against a LuaState before scripts can use these names. Exceptions
/// are turned into Lua errors so they never cross into native code.
/// </summary>
public class LuaFramework_SoundManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Inheriting from the manager base class lets base methods resolve on sound manager
		// instances, and every binding must be registered before EndClass closes the table.
		L.BeginClass(typeof(LuaFramework.SoundManager), typeof(LuaFramework.Manager));
		L.RegFunction("EnableBackSound", EnableBackSound);
		L.RegFunction("PlayBackSound", PlayBackSound);
		L.RegFunction("StopBackSound", StopBackSound);
		L.RegFunction("IsEffectSoundPlaying", IsEffectSoundPlaying);
		L.RegFunction("EnableEffectSound", EnableEffectSound);
		L.RegFunction("PlayEffectSound", PlayEffectSound);
		L.RegFunction("GetEffectSoundClip", GetEffectSoundClip);
		L.RegFunction("PauseEffectSound", PauseEffectSound);
		L.RegFunction("ResumeEffectSound", ResumeEffectSound);
		L.RegFunction("StopEffectSound", StopEffectSound);
		L.RegFunction("StopAllEffectSound", StopAllEffectSound);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableBackSound(System.IntPtr L)
	{
		try
		{
			// Two means self plus the on/off flag; luaL_checkboolean raises a Lua error if the
			// flag is not a boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.EnableBackSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayBackSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.PlayBackSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StopBackSound(System.IntPtr L)
	{
		try
		{
			// Only self is expected here, so extra arguments from Lua cause an error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			obj.StopBackSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IsEffectSoundPlaying(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			// Lua numbers arrive as doubles and the cast truncates toward zero, so passing 3.7
			// queries effect 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsEffectSoundPlaying(arg0);
			// The result is pushed as a Lua boolean and is the single return value.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableEffectSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.EnableEffectSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayEffectSound(System.IntPtr L)
	{
		try
		{
			// The two-argument overloads share a count, so the runtime type of the second argument
			// picks between them; the string test runs first and the first matching branch wins.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<string>(L, 2))
			{
				LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
				// ToString is used rather than CheckString because the type was already tested in
				// the condition.
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				int o = obj.PlayEffectSound(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.AudioClip>(L, 2))
			{
				LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
				// The AudioClip overload plays a clip object Lua already holds, rather than one
				// named by a string.
				UnityEngine.AudioClip arg0 = (UnityEngine.AudioClip)LuaInterface.ToLua.ToObject(L, 2);
				int o = obj.PlayEffectSound(arg0);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3)
			{
				LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				int o = obj.PlayEffectSound(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				// Reached for any count other than 2 or 3, or for two arguments whose second is
				// neither a string nor an AudioClip.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.SoundManager.PlayEffectSound");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetEffectSoundClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			// The integer, truncated from a Lua number, names the effect whose clip is fetched.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.AudioClip o = obj.GetEffectSoundClip(arg0);
			// AudioClip is sealed, so its static type is also its runtime type, which PushSealed
			// relies on when it pushes the clip.
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PauseEffectSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			// Pause, resume and stop each take the same integer that PlayEffectSound returned,
			// truncated from a Lua number the same way.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.PauseEffectSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ResumeEffectSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ResumeEffectSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StopEffectSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.StopEffectSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StopAllEffectSound(System.IntPtr L)
	{
		try
		{
			// Only self is passed; this call stops every effect, so no integer is needed.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.SoundManager obj = (LuaFramework.SoundManager)LuaInterface.ToLua.CheckObject<LuaFramework.SoundManager>(L, 1);
			obj.StopAllEffectSound();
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
			// Both operands are UnityEngine.Object, so Unity's == applies and a destroyed manager
			// compares equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Errors such as a failed cast of either operand end up here as a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
