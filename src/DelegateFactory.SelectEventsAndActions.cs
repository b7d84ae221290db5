public partial class DelegateFactory
{
	/// <summary>
	/// Turns Lua functions into typed .NET delegates for UI event-system callbacks, input-field
	/// validation, string actions, Cinemachine pipeline hooks and several System.Action forms, with
	/// a check and a push helper beside most of them. The factory methods share one shape: a null
	/// func yields a fallback delegate that does nothing, otherwise flag picks a wrapper built from
	/// func alone or from func plus the self table. The delegate bound to that wrapper's Call or
	/// CallWithSelf method is returned after its MethodInfo is stored back on the wrapper. Check
	/// methods pass the exact delegate type, the Lua state L and stack index pos to
	/// TypeChecker.CheckDelegateType, and Push methods hand a delegate to ToLua.Push on L. This
	/// method is that check for EventFunction over IScrollHandler.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>), L, pos);
	}

	/// <summary>
	/// Puts an IScrollHandler event function onto the Lua stack of state L; the conversion is left
	/// entirely to ToLua.Push, so a null o is handled however that call handles it.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Builds an EventFunction for IUpdateSelectedHandler out of a Lua function, optionally with a
	/// self table when flag is true. The check and push helpers below work on the same delegate
	/// type, so a value built here can be checked and pushed back to Lua with them.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		// A null func does not throw; the caller gets a usable delegate that ignores the handler
		// and event data, so code invoking the result needs no null test.
		if (func == null)
		{
			// A new lambda is created on every null call, so two null requests return delegates
			// that are not the same object.
			return (UnityEngine.EventSystems.IUpdateSelectedHandler param0, UnityEngine.EventSystems.BaseEventData param1) =>
			{
			};
		}

		// With flag false the self argument is ignored entirely; for example a call with a valid
		// func, some table and false builds the wrapper from func only.
		if (!flag)
		{
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler_Event d = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler_Event(func);
			// Binding the delegate to d.Call makes the wrapper d its target, so the wrapper stays
			// alive as long as the returned delegate is referenced.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler> result = d.Call;
			// The MethodInfo is read from the bound delegate and stored on the wrapper's method
			// field; this must follow the binding, since result does not exist before it.
			d.method = result.Method;
			return result;
		}
		else
		{
			// With flag true the wrapper receives both func and self, and the delegate is bound to
			// CallWithSelf instead of Call; self is passed even when it is null.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler_Event v = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler> d = v.CallWithSelf;
			// Same bookkeeping as the flag-false branch: the wrapper records the MethodInfo of the
			// delegate it is the target of.
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checks that the value at pos can serve as an IUpdateSelectedHandler event function; the
	/// exact generic type is passed, so an EventFunction over a different handler interface is a
	/// different type.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler>), L, pos);
	}

	/// <summary>
	/// Pushes an IUpdateSelectedHandler event function onto the stack of L through ToLua.Push.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Same pattern as the IUpdateSelectedHandler factory, for ISelectHandler: a null func gives a
	/// do-nothing function, and flag chooses between the Call and CallWithSelf bindings.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// The fallback takes the handler and BaseEventData and discards both.
			return (UnityEngine.EventSystems.ISelectHandler param0, UnityEngine.EventSystems.BaseEventData param1) =>
			{
			};
		}

		if (!flag)
		{
			// Plain wrapper holding only func; self is not used on this path.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler_Event d = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// Wrapper holding func and self, bound through CallWithSelf below.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler_Event v = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for an ISelectHandler event function at stack index pos of state L.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler>), L, pos);
	}

	/// <summary>
	/// Pushes an ISelectHandler event function to Lua.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for IDeselectHandler event functions, with the same null fallback and flag rule as
	/// the other event-function factories.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Empty body: invoking the fallback has no effect.
			return (UnityEngine.EventSystems.IDeselectHandler param0, UnityEngine.EventSystems.BaseEventData param1) =>
			{
			};
		}

		if (!flag)
		{
			// flag false: wrapper from func alone, delegate bound to Call.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler_Event d = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: wrapper from func and self, delegate bound to CallWithSelf.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler_Event v = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for an IDeselectHandler event function.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler>), L, pos);
	}

	/// <summary>
	/// Pushes an IDeselectHandler event function to Lua.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for IMoveHandler event functions; the BaseEventData parameter type of the delegate
	/// is unchanged, and only the handler interface differs from the neighbouring factories.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Do-nothing fallback for a null func.
			return (UnityEngine.EventSystems.IMoveHandler param0, UnityEngine.EventSystems.BaseEventData param1) =>
			{
			};
		}

		if (!flag)
		{
			// flag false path; the self table passed in is dropped.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler_Event d = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true path; self travels with the wrapper into CallWithSelf.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler_Event v = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for an IMoveHandler event function.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler>), L, pos);
	}

	/// <summary>
	/// Pushes an IMoveHandler event function to Lua.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for ISubmitHandler event functions, built the same way as the select and move
	/// variants.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Null func: the returned function accepts the handler and data and does nothing.
			return (UnityEngine.EventSystems.ISubmitHandler param0, UnityEngine.EventSystems.BaseEventData param1) =>
			{
			};
		}

		if (!flag)
		{
			// Wrapper without self, bound through Call.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler_Event d = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// Wrapper with self, bound through CallWithSelf.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler_Event v = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for an ISubmitHandler event function.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler>), L, pos);
	}

	/// <summary>
	/// Pushes an ISubmitHandler event function to Lua.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for ICancelHandler event functions, the last of the event-system factories here.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Fallback that ignores its arguments.
			return (UnityEngine.EventSystems.ICancelHandler param0, UnityEngine.EventSystems.BaseEventData param1) =>
			{
			};
		}

		if (!flag)
		{
			// flag false: self ignored.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler_Event d = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: self kept with func.
			UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler_Event v = new UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for an ICancelHandler event function.
	/// </summary>
	System.Boolean Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler>), L, pos);
	}

	/// <summary>
	/// Pushes an ICancelHandler event function to Lua.
	/// </summary>
	void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Builds an InputField.OnValidateInput delegate from a Lua function; unlike the event
	/// functions this delegate returns a char, so the fallback must produce a value.
	/// </summary>
	public UnityEngine.UI.InputField.OnValidateInput UnityEngine_UI_InputField_OnValidateInput(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// With no Lua function the fallback ignores all three inputs and returns
			// default(char), which is the zero character '\0', not the character that was typed.
			return (param0, param1, param2) => default(System.Char);
		}

		if (!flag)
		{
			// The wrapper's Call is what runs when the input field invokes the delegate; its
			// result becomes the char returned.
			UnityEngine_UI_InputField_OnValidateInput_Event d = new UnityEngine_UI_InputField_OnValidateInput_Event(func);
			UnityEngine.UI.InputField.OnValidateInput result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// With flag true the self table goes to the wrapper and CallWithSelf is bound instead.
			UnityEngine_UI_InputField_OnValidateInput_Event v = new UnityEngine_UI_InputField_OnValidateInput_Event(func, self);
			UnityEngine.UI.InputField.OnValidateInput d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for OnValidateInput at index pos.
	/// </summary>
	System.Boolean Check_UnityEngine_UI_InputField_OnValidateInput(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.UI.InputField.OnValidateInput), L, pos);
	}

	/// <summary>
	/// Pushes an OnValidateInput delegate to Lua.
	/// </summary>
	void Push_UnityEngine_UI_InputField_OnValidateInput(System.IntPtr L, UnityEngine.UI.InputField.OnValidateInput o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for UnityAction taking a string, with the same null fallback and flag choice as the
	/// others.
	/// </summary>
	public UnityEngine.Events.UnityAction<System.String> UnityEngine_Events_UnityAction_string(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Null func: a one-argument action that discards the string.
			return (param0) =>
			{
			};
		}

		if (!flag)
		{
			// flag false: wrapper holds func only.
			UnityEngine_Events_UnityAction_string_Event d = new UnityEngine_Events_UnityAction_string_Event(func);
			UnityEngine.Events.UnityAction<System.String> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: wrapper holds func and self.
			UnityEngine_Events_UnityAction_string_Event v = new UnityEngine_Events_UnityAction_string_Event(func, self);
			UnityEngine.Events.UnityAction<System.String> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for UnityAction of string; a UnityAction of another argument type does not match
	/// this exact type.
	/// </summary>
	System.Boolean Check_UnityEngine_Events_UnityAction_string(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<System.String>), L, pos);
	}

	/// <summary>
	/// Pushes a string UnityAction to Lua.
	/// </summary>
	void Push_UnityEngine_Events_UnityAction_string(System.IntPtr L, UnityEngine.Events.UnityAction<System.String> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for the Cinemachine post-pipeline-stage delegate; its null case differs from every
	/// other factory in this file by reusing a cached delegate instead of building a new lambda.
	/// </summary>
	public Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// The cache field bpo is filled lazily on the first null request, wrapping the method
			// brv; later null requests return that same instance.
			if (bpo == null)
			{
				bpo = new Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate(brv);
			}

			// Because the cached object is shared, two null requests yield reference-equal
			// delegates, so adding and then removing one of them from a multicast delegate
			// matches.
			return bpo;
		}

		if (!flag)
		{
			// flag false: a fresh wrapper and delegate per call, never cached, unlike the null
			// case.
			Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate_Event d = new Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate_Event(func);
			Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: wrapper with func and self, bound through CallWithSelf.
			Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate_Event v = new Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate_Event(func, self);
			Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for OnPostPipelineStageDelegate at index pos.
	/// </summary>
	System.Boolean Check_Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate), L, pos);
	}

	/// <summary>
	/// Pushes an OnPostPipelineStageDelegate to Lua.
	/// </summary>
	void Push_Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate(System.IntPtr L, Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for the Cinemachine create-pipeline delegate, which returns a value and so needs a
	/// fallback result like OnValidateInput.
	/// </summary>
	public Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// The fallback ignores its three arguments and returns null, so whatever invokes it
			// receives no created object.
			return (param0, param1, param2) => null;
		}

		if (!flag)
		{
			// flag false: delegate bound to the wrapper's Call.
			Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate_Event d = new Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate_Event(func);
			Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: delegate bound to CallWithSelf with self kept in the wrapper.
			Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate_Event v = new Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate_Event(func, self);
			Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for CreatePipelineDelegate.
	/// </summary>
	System.Boolean Check_Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate), L, pos);
	}

	/// <summary>
	/// Pushes a CreatePipelineDelegate to Lua.
	/// </summary>
	void Push_Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate(System.IntPtr L, Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for the matching destroy-pipeline delegate, which takes one argument and returns
	/// nothing.
	/// </summary>
	public Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Null func: an action that ignores its argument.
			return (param0) =>
			{
			};
		}

		if (!flag)
		{
			// flag false path.
			Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate_Event d = new Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate_Event(func);
			Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true path.
			Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate_Event v = new Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate_Event(func, self);
			Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for DestroyPipelineDelegate.
	/// </summary>
	System.Boolean Check_Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate), L, pos);
	}

	/// <summary>
	/// Pushes a DestroyPipelineDelegate to Lua.
	/// </summary>
	void Push_Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate(System.IntPtr L, Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for Action of object; the argument is typed object, so any value the caller passes
	/// reaches the wrapper unchanged in type.
	/// </summary>
	public System.Action<System.Object> System_Action_object(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Fallback that discards the object.
			return (param0) =>
			{
			};
		}

		if (!flag)
		{
			// flag false: wrapper with func only.
			System_Action_object_Event d = new System_Action_object_Event(func);
			System.Action<System.Object> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: wrapper with func and self.
			System_Action_object_Event v = new System_Action_object_Event(func, self);
			System.Action<System.Object> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for Action of object; this is a different type from Action of float, so each has
	/// its own check.
	/// </summary>
	System.Boolean Check_System_Action_object(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<System.Object>), L, pos);
	}

	/// <summary>
	/// Pushes an Action of object to Lua.
	/// </summary>
	void Push_System_Action_object(System.IntPtr L, System.Action<System.Object> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for Action of a single float.
	/// </summary>
	public System.Action<System.Single> System_Action_float(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Fallback that discards the float.
			return (param0) =>
			{
			};
		}

		if (!flag)
		{
			// flag false: delegate bound to Call.
			System_Action_float_Event d = new System_Action_float_Event(func);
			System.Action<System.Single> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: delegate bound to CallWithSelf.
			System_Action_float_Event v = new System_Action_float_Event(func, self);
			System.Action<System.Single> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for Action of float.
	/// </summary>
	System.Boolean Check_System_Action_float(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<System.Single>), L, pos);
	}

	/// <summary>
	/// Pushes an Action of float to Lua.
	/// </summary>
	void Push_System_Action_float(System.IntPtr L, System.Action<System.Single> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
	/// <summary>
	/// Factory for Action taking two floats; the two-argument form has its own wrapper type
	/// separate from the one-float version above.
	/// </summary>
	public System.Action<System.Single, System.Single> System_Action_float_float(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, System.Boolean flag)
	{
		if (func == null)
		{
			// Fallback that ignores both floats.
			return (param0, param1) =>
			{
			};
		}

		if (!flag)
		{
			// flag false: wrapper holding func only.
			System_Action_float_float_Event d = new System_Action_float_float_Event(func);
			System.Action<System.Single, System.Single> result = d.Call;
			d.method = result.Method;
			return result;
		}
		else
		{
			// flag true: wrapper holding func and self.
			System_Action_float_float_Event v = new System_Action_float_float_Event(func, self);
			System.Action<System.Single, System.Single> d = v.CallWithSelf;
			v.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type check for the two-float Action at index pos.
	/// </summary>
	System.Boolean Check_System_Action_float_float(System.IntPtr L, System.Int32 pos)
	{
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(System.Action<System.Single, System.Single>), L, pos);
	}

	/// <summary>
	/// Pushes a two-float Action to Lua through ToLua.Push.
	/// </summary>
	void Push_System_Action_float_float(System.IntPtr L, System.Action<System.Single, System.Single> o)
	{
		LuaInterface.ToLua.Push(L, o);
	}
}
