/*
 * Turns Lua functions into UnityEngine EventSystems ExecuteEvents.EventFunction delegates, with
 * one factory method per pointer, drag, drop and scroll handler interface, so Lua code can stand
 * where the event system expects a typed callback. Each factory has three outcomes. With no Lua
 * function it returns a do-nothing delegate. Otherwise it returns a delegate bound either to the
 * Call method of a per-type wrapper that holds only the function, or to CallWithSelf of a wrapper
 * that also holds a self table. After binding, the wrapper's method field is set from the new
 * delegate's Method. Companion Check_ and Push_ methods test whether a Lua stack value fits a
 * delegate type and push such a delegate onto a Lua stack.
 */
using UnityEngine.EventSystems;

public partial class DelegateFactory {
	/// <summary>
	/// Builds the EventFunction&lt;IPointerEnterHandler&gt; for func. The null test on func runs
	/// before flag is read, so a call such as (null, t, true) still ends in the empty delegate and
	/// t is not used. Every path returns a non-null delegate.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		// With no Lua function there is nothing to forward to, so an empty delegate is returned
		// instead of null, and callers can invoke the result without a null check.
		if (func == null) {
			// Both parameters, the handler and the BaseEventData, are ignored, so invoking this
			// delegate has no effect.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler> o = delegate(UnityEngine.EventSystems.IPointerEnterHandler param0, UnityEngine.EventSystems.BaseEventData param1) {
				
			};

			return o;
		}
		else if (!flag) {
			// When flag is false the wrapper is built from func alone and self is dropped; for
			// example, (f, t, false) keeps f and discards t.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler_Event(func);
			// The delegate targets the wrapper instance's Call method, and its target reference
			// keeps the wrapper reachable for as long as the delegate is.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>(event1.Call);
			// Delegate.Method gives the MethodInfo of the bound method, here the wrapper's Call.
			// It can only be stored after the delegate exists, because it is read from that
			// delegate.
			event1.method = o.Method;
			return	o;
		}
		else {
			// When flag is true the wrapper keeps both func and self for the CallWithSelf path;
			// self is passed as given, with no null test here.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler_Event(func, self);
			// Apart from the constructor arguments, binding to CallWithSelf instead of Call is the
			// only difference from the flag-false branch.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>(event1.CallWithSelf);
			// As in the other branch, but the MethodInfo recorded here is that of CallWithSelf.
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Asks TypeChecker.CheckDelegateType whether the value at stack index pos of Lua state L fits
	/// EventFunction&lt;IPointerEnterHandler&gt;, and returns that answer unchanged.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>), L, pos);
	}

	/// <summary>
	/// Hands the delegate o to ToLua.Push for state L; this method does no work of its own and has
	/// no null handling.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>
	/// <summary>
	/// Makes the same three-way choice as the pointer-enter factory, for IPointerExitHandler: a
	/// null func gives a no-op delegate, otherwise flag chooses between the Call and CallWithSelf
	/// wrappers.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// Empty body: the exit handler and the event data passed by the caller are discarded.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler> o = delegate(UnityEngine.EventSystems.IPointerExitHandler param0, UnityEngine.EventSystems.BaseEventData param1) {
				
			};

			return o;
		}
		else if (!flag) {
			// On this path the wrapper holds only func, and the self argument goes unused.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>(event1.Call);
			// Stores the MethodInfo of Call, read back from the finished delegate.
			event1.method = o.Method;
			return	o;
		}
		else {
			// The wrapper receives func and self together, because CallWithSelf is the method
			// bound below.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// The result comes straight from CheckDelegateType for the exit-handler delegate type at
	/// position pos.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>), L, pos);
	}

	/// <summary>
	/// Pushes o onto L through ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IPointerDownHandler&gt;. Its branch order is null func first,
	/// then flag, so self matters only when func is non-null and flag is true.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// A no-op delegate is returned rather than null, so an event dispatch through it does
			// nothing.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler> o = delegate(UnityEngine.EventSystems.IPointerDownHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// Wrapper without self: (f, t, false) and (f, null, false) produce the same kind of
			// wrapper, both holding just f.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>(event1.Call);
			// The method field ends up holding the MethodInfo of the wrapper's Call, taken from o.
			event1.method = o.Method;
			return	o;
		}
		else {
			// The two-argument constructor keeps self alongside func for the CallWithSelf binding
			// on the next line.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// True or false exactly as CheckDelegateType reports for the pointer-down delegate type at pos
	/// in L.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>), L, pos);
	}

	/// <summary>
	/// Delegates the push of o to ToLua.Push with no extra steps.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IPointerUpHandler&gt;, with the same null, flag-false and
	/// flag-true branches as the factories above.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// Empty delegate for a null func; the handler and the event data are ignored.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler> o = delegate(UnityEngine.EventSystems.IPointerUpHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// Without flag, only func is captured in the wrapper and self is not kept.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>(event1.Call);
			// The assignment must follow creation of o, since the MethodInfo comes from o.Method.
			event1.method = o.Method;
			return	o;
		}
		else {
			// With flag set, func and self are both captured, and the delegate is bound to
			// CallWithSelf.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Reports whether the Lua value at pos can serve as an EventFunction&lt;IPointerUpHandler&gt;,
	/// by deferring to CheckDelegateType.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>), L, pos);
	}

	/// <summary>
	/// Sends the pointer-up delegate to the Lua stack through ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IPointerClickHandler&gt;. A null func short-circuits before
	/// flag or self is looked at.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// The returned delegate accepts the click handler and the event data and does nothing
			// with either.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler> o = delegate(UnityEngine.EventSystems.IPointerClickHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// The func-only wrapper; the returned delegate will run its Call method.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>(event1.Call);
			// Records Call's MethodInfo on the wrapper from the delegate just made.
			event1.method = o.Method;
			return	o;
		}
		else {
			// The func-and-self wrapper; the returned delegate will run its CallWithSelf method.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Passes the click-handler delegate type, L and pos to CheckDelegateType and returns its
	/// result.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>), L, pos);
	}

	/// <summary>
	/// Pushes the click delegate o via ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IInitializePotentialDragHandler&gt;, using the same three
	/// branches.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// With a null func, invoking the returned delegate has no effect.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler> o = delegate(UnityEngine.EventSystems.IInitializePotentialDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// With flag false, the wrapper is constructed from func only.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>(event1.Call);
			// The wrapper's method field receives o.Method, the MethodInfo of Call.
			event1.method = o.Method;
			return	o;
		}
		else {
			// With flag true, the wrapper is constructed from func and self and bound to
			// CallWithSelf.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Type check at stack index pos, delegated entirely to CheckDelegateType.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>), L, pos);
	}

	/// <summary>
	/// Push of o onto L, delegated entirely to ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IBeginDragHandler&gt;. Given (f, t, true) it returns a delegate
	/// on a wrapper holding f and t; given (f, t, false), one on a wrapper holding f alone.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// The no-op result for a null func; both arguments are dropped.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler> o = delegate(UnityEngine.EventSystems.IBeginDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// Single-argument wrapper, used when flag is false.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>(event1.Call);
			// The MethodInfo of the bound Call method is copied onto the wrapper.
			event1.method = o.Method;
			return	o;
		}
		else {
			// Two-argument wrapper, used when flag is true.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Returns CheckDelegateType's verdict for the begin-drag delegate type.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>), L, pos);
	}

	/// <summary>
	/// Places the begin-drag delegate on the Lua stack via ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IDragHandler&gt;; branch order and results match the other
	/// factories in this class.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// The empty delegate returned when there is no Lua function.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler> o = delegate(UnityEngine.EventSystems.IDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// The func-only wrapper, for the Call binding.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>(event1.Call);
			// Stores the MethodInfo of Call from o.
			event1.method = o.Method;
			return	o;
		}
		else {
			// The func-and-self wrapper, for the CallWithSelf binding.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Checks the Lua value at pos against EventFunction&lt;IDragHandler&gt; through
	/// CheckDelegateType.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>), L, pos);
	}

	/// <summary>
	/// Pushes the drag delegate through ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IEndDragHandler&gt;, following the same null-then-flag order.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// No-op delegate; the end-drag handler and the event data are ignored.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler> o = delegate(UnityEngine.EventSystems.IEndDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// Wrapper built from func; self is ignored because flag is false.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>(event1.Call);
			// Takes the MethodInfo of Call from o and stores it on the wrapper.
			event1.method = o.Method;
			return	o;
		}
		else {
			// Wrapper built from func and self because flag is true.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Delegates the end-drag type check to CheckDelegateType.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>), L, pos);
	}

	/// <summary>
	/// Delegates pushing the end-drag delegate to ToLua.Push.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IDropHandler&gt;, with the same three branches as the others.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// Empty delegate for a null func.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler> o = delegate(UnityEngine.EventSystems.IDropHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// Func-only wrapper for the Call binding.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>(event1.Call);
			// Records the MethodInfo of Call on the wrapper.
			event1.method = o.Method;
			return	o;
		}
		else {
			// Func-and-self wrapper for the CallWithSelf binding.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>(event1.CallWithSelf);
			event1.method = o.Method;
			return o;
		}
	}

	/// <summary>
	/// Returns CheckDelegateType's answer for the drop-handler delegate type at pos.
	/// </summary>
	private bool Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>), L, pos);
	}

	/// <summary>
	/// Pushes the drop delegate o onto L.
	/// </summary>
	private void Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler(System.IntPtr L, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler> o) {
		LuaInterface.ToLua.Push(L, o);
	}
	#endregion

	#region Delegate UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>
	/// <summary>
	/// Factory for EventFunction&lt;IScrollHandler&gt;. A null func gives a no-op delegate, and
	/// otherwise flag chooses between the Call and CallWithSelf bindings.
	/// </summary>
	public UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler> UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// The no-op delegate ignores the scroll handler and the event data.
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler> o = delegate(UnityEngine.EventSystems.IScrollHandler param0, UnityEngine.EventSystems.BaseEventData param1) {

			};

			return o;
		}
		else if (!flag) {
			// With flag false, the wrapper holds only func.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler_Event(func);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>(event1.Call);
			// Stores on the wrapper the MethodInfo of Call, read from o.
			event1.method = o.Method;
			return	o;
		}
		else {
			// With flag true, the wrapper holds func and self, and the delegate targets
			// CallWithSelf.
			DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler_Event event1 = new DelegateFactory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler_Event(func, self);
			UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler> o = new UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>(event1.CallWithSelf);
			// Records the MethodInfo of CallWithSelf, taken from o as in every other factory here.
			event1.method = o.Method;
			return o;
		}
	}
	#endregion

}
