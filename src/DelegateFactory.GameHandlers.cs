/*
 * Builds C# delegates that forward to Lua functions, with one set of members for each delegate
 * type, and lets the Lua side test for and receive such delegates. Each public factory takes a
 * LuaFunction, an optional LuaTable and a flag. A null function yields a do-nothing delegate.
 * Otherwise a per-type Event object is built around the function, plus the table when the flag is
 * true, and one of its methods is bound as the returned delegate. The Event object also receives
 * the MethodInfo of that bound method. The private Check_ members ask TypeChecker whether a Lua
 * stack slot holds a value of the delegate type, and the Push_ members put a delegate onto the Lua
 * stack through ToLua.
 */
using System;
using LuaInterface;
using UnityEngine;

public partial class DelegateFactory
{
	/// <summary>
	/// Returns an Action&lt;Color&gt;, with the branch chosen by func first and flag second, so
	/// when func is null both self and flag are ignored. For example, func set with flag false
	/// gives a delegate bound to Call, and func set with flag true gives one bound to CallWithSelf
	/// on an object that also holds self.
	/// </summary>
	public System.Action<UnityEngine.Color> System_Action_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag)
	{
		// A null function still yields a usable delegate, so callers can invoke the result without
		// first testing it for null.
		if (func==null)
		{
			// The body is empty, so invoking this accepts the color and does nothing.
			System.Action<UnityEngine.Color> fn=delegate(UnityEngine.Color param0)
	{
	}
;
			return fn;
			}
		// When flag is false, self is not handed to the Event object at all, even if it is not
		// null.
		if (!flag)
		{
			// A new Event object is made on every call, so two calls with the same function give
			// two distinct delegates with different targets.
			DelegateFactory.System_Action_UnityEngine_Color_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Color_Event(func);
			System.Action<UnityEngine.Color> fn;
			// The method group conversion binds fn to Call on this particular mfunc instance,
			// which becomes the delegate's Target.
			fn=mfunc.Call;
			// Delegate.Method is the MethodInfo of Call on the Event type; it is read from the
			// delegate just bound, so this step has to follow the assignment above.
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			// The two-argument constructor gives the Event object both the function and the self
			// table.
			DelegateFactory.System_Action_UnityEngine_Color_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Color_Event(func, self);
			System.Action<UnityEngine.Color> fn;
			// Bound to CallWithSelf rather than Call; apart from the constructor, this is the only
			// difference from the branch above.
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	/// <summary>
	/// Reports whether the Lua value at stack index pos can be taken as an Action&lt;Color&gt;,
	/// leaving the decision wholly to TypeChecker.CheckDelegateType with the closed generic type.
	/// </summary>
	private bool Check_System_Action_UnityEngine_Color(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Color>), L, pos);
		}
		/// <summary>
		/// The cast fixes the static type to Delegate, so the Delegate overload of ToLua.Push is
		/// the one chosen.
		/// </summary>
		private void Push_System_Action_UnityEngine_Color(IntPtr L, System.Action<UnityEngine.Color> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Uses the same three-way choice as the Color factory, for a delegate taking a Color and
		/// an object.
		/// </summary>
		public System.Action<UnityEngine.Color, object> System_Action_UnityEngine_Color_object(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			// With no function given, both arguments are dropped.
			System.Action<UnityEngine.Color, object> fn=delegate(UnityEngine.Color param0, object param1)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_UnityEngine_Color_object_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Color_object_Event(func);
			System.Action<UnityEngine.Color, object> fn;
			// Call on this Event type has to match the two-parameter Action signature for this
			// conversion to compile.
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_UnityEngine_Color_object_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Color_object_Event(func, self);
			System.Action<UnityEngine.Color, object> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_UnityEngine_Color_object(IntPtr L, int pos)
	{
		// The type checked is the two-argument Action, so a value accepted here is not thereby
		// accepted as a plain Action<Color>.
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Color, object>), L, pos);
		}
		private void Push_System_Action_UnityEngine_Color_object(IntPtr L, System.Action<UnityEngine.Color, object> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles Action&lt;Vector2&gt; with branches identical to the Color factory, differing
		/// only in the Event type and the parameter.
		/// </summary>
		public System.Action<UnityEngine.Vector2> System_Action_UnityEngine_Vector2(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			System.Action<UnityEngine.Vector2> fn=delegate(UnityEngine.Vector2 param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_UnityEngine_Vector2_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Vector2_Event(func);
			System.Action<UnityEngine.Vector2> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_UnityEngine_Vector2_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Vector2_Event(func, self);
			System.Action<UnityEngine.Vector2> fn;
			// With self present, the returned delegate's target is an object holding both func and
			// self.
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_UnityEngine_Vector2(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Vector2>), L, pos);
		}
		private void Push_System_Action_UnityEngine_Vector2(IntPtr L, System.Action<UnityEngine.Vector2> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles Action&lt;Vector3&gt;; Vector2 and Vector3 each have their own factory, Event
		/// type and check.
		/// </summary>
		public System.Action<UnityEngine.Vector3> System_Action_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			System.Action<UnityEngine.Vector3> fn=delegate(UnityEngine.Vector3 param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_UnityEngine_Vector3_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Vector3_Event(func);
			System.Action<UnityEngine.Vector3> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_UnityEngine_Vector3_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Vector3_Event(func, self);
			System.Action<UnityEngine.Vector3> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_UnityEngine_Vector3(IntPtr L, int pos)
	{
		// The check uses the exact Vector3 Action type, distinct from the Vector2 one above.
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Vector3>), L, pos);
		}
		private void Push_System_Action_UnityEngine_Vector3(IntPtr L, System.Action<UnityEngine.Vector3> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles a float paired with an object argument.
		/// </summary>
		public System.Action<float, object> System_Action_float_object(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			// A float of any value, including zero or NaN, is ignored by this empty fallback.
			System.Action<float, object> fn=delegate(float param0, object param1)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_float_object_Event mfunc = new DelegateFactory.System_Action_float_object_Event(func);
			System.Action<float, object> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_float_object_Event mfunc = new DelegateFactory.System_Action_float_object_Event(func, self);
			System.Action<float, object> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_float_object(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<float, object>), L, pos);
		}
		private void Push_System_Action_float_object(IntPtr L, System.Action<float, object> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles a single LTEvent argument.
		/// </summary>
		public System.Action<LTEvent> System_Action_LTEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			System.Action<LTEvent> fn=delegate(LTEvent param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_LTEvent_Event mfunc = new DelegateFactory.System_Action_LTEvent_Event(func);
			System.Action<LTEvent> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_LTEvent_Event mfunc = new DelegateFactory.System_Action_LTEvent_Event(func, self);
			System.Action<LTEvent> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_LTEvent(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<LTEvent>), L, pos);
		}
		private void Push_System_Action_LTEvent(IntPtr L, System.Action<LTEvent> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Unlike the other delegates here, this one returns a value, so its null-function fallback
		/// cannot be an empty body.
		/// </summary>
		public LTDescr.EaseTypeDelegate LTDescr_EaseTypeDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			// The fallback returns new Vector3(), the zero vector (0, 0, 0), so a caller always
			// gets a value from it rather than an exception.
			LTDescr.EaseTypeDelegate fn=delegate()
	{
	return new UnityEngine.Vector3();
	}
;
			return fn;
			}
		if (!flag)
		{
			// The non-null paths follow the same flag rule as the rest; only the fallback differs.
			DelegateFactory.LTDescr_EaseTypeDelegate_Event mfunc = new DelegateFactory.LTDescr_EaseTypeDelegate_Event(func);
			LTDescr.EaseTypeDelegate fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.LTDescr_EaseTypeDelegate_Event mfunc = new DelegateFactory.LTDescr_EaseTypeDelegate_Event(func, self);
			LTDescr.EaseTypeDelegate fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_LTDescr_EaseTypeDelegate(IntPtr L, int pos)
	{
		// The nested type LTDescr.EaseTypeDelegate is what TypeChecker receives here.
		return TypeChecker.CheckDelegateType(typeof(LTDescr.EaseTypeDelegate), L, pos);
		}
		private void Push_LTDescr_EaseTypeDelegate(IntPtr L, LTDescr.EaseTypeDelegate o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// This delegate takes no arguments and returns nothing; with a null function, invoking it
		/// has no effect.
		/// </summary>
		public LTDescr.ActionMethodDelegate LTDescr_ActionMethodDelegate(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			LTDescr.ActionMethodDelegate fn=delegate()
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.LTDescr_ActionMethodDelegate_Event mfunc = new DelegateFactory.LTDescr_ActionMethodDelegate_Event(func);
			LTDescr.ActionMethodDelegate fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.LTDescr_ActionMethodDelegate_Event mfunc = new DelegateFactory.LTDescr_ActionMethodDelegate_Event(func, self);
			LTDescr.ActionMethodDelegate fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_LTDescr_ActionMethodDelegate(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(LTDescr.ActionMethodDelegate), L, pos);
		}
		private void Push_LTDescr_ActionMethodDelegate(IntPtr L, LTDescr.ActionMethodDelegate o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles a Vector3 paired with an object argument, separate from the one-argument Vector3
		/// factory above.
		/// </summary>
		public System.Action<UnityEngine.Vector3, object> System_Action_UnityEngine_Vector3_object(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			System.Action<UnityEngine.Vector3, object> fn=delegate(UnityEngine.Vector3 param0, object param1)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_UnityEngine_Vector3_object_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Vector3_object_Event(func);
			System.Action<UnityEngine.Vector3, object> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_UnityEngine_Vector3_object_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Vector3_object_Event(func, self);
			System.Action<UnityEngine.Vector3, object> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_UnityEngine_Vector3_object(IntPtr L, int pos)
	{
		// The check is on the two-argument form, so it and the single-argument Vector3 check are
		// independent.
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Vector3, object>), L, pos);
		}
		private void Push_System_Action_UnityEngine_Vector3_object(IntPtr L, System.Action<UnityEngine.Vector3, object> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// BehaviorHandler receives a Behavior instance; its null fallback ignores that instance.
		/// </summary>
		public BehaviorDesigner.Runtime.Behavior.BehaviorHandler BehaviorDesigner_Runtime_Behavior_BehaviorHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			BehaviorDesigner.Runtime.Behavior.BehaviorHandler fn=delegate(BehaviorDesigner.Runtime.Behavior param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event mfunc = new DelegateFactory.BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(func);
			BehaviorDesigner.Runtime.Behavior.BehaviorHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event mfunc = new DelegateFactory.BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(func, self);
			BehaviorDesigner.Runtime.Behavior.BehaviorHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_BehaviorDesigner_Runtime_Behavior_BehaviorHandler(IntPtr L, int pos)
	{
		// Passes the nested BehaviorHandler type, named through its enclosing Behavior class.
		return TypeChecker.CheckDelegateType(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), L, pos);
		}
		private void Push_BehaviorDesigner_Runtime_Behavior_BehaviorHandler(IntPtr L, BehaviorDesigner.Runtime.Behavior.BehaviorHandler o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// CreateHandler receives a string and a GameObject, and with no function both are
		/// discarded.
		/// </summary>
		public LuaFramework.PanelManager.CreateHandler LuaFramework_PanelManager_CreateHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			LuaFramework.PanelManager.CreateHandler fn=delegate(string param0, UnityEngine.GameObject param1)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.LuaFramework_PanelManager_CreateHandler_Event mfunc = new DelegateFactory.LuaFramework_PanelManager_CreateHandler_Event(func);
			LuaFramework.PanelManager.CreateHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			// In this branch self goes to the Event object together with func.
			DelegateFactory.LuaFramework_PanelManager_CreateHandler_Event mfunc = new DelegateFactory.LuaFramework_PanelManager_CreateHandler_Event(func, self);
			LuaFramework.PanelManager.CreateHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_LuaFramework_PanelManager_CreateHandler(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(LuaFramework.PanelManager.CreateHandler), L, pos);
		}
		private void Push_LuaFramework_PanelManager_CreateHandler(IntPtr L, LuaFramework.PanelManager.CreateHandler o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Takes an array of UnityEngine.Object; the fallback ignores the array whether it is null,
		/// empty or filled.
		/// </summary>
		public System.Action<UnityEngine.Object[]> System_Action_UnityEngine_Objects(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			System.Action<UnityEngine.Object[]> fn=delegate(UnityEngine.Object[] param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_UnityEngine_Objects_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Objects_Event(func);
			System.Action<UnityEngine.Object[]> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_UnityEngine_Objects_Event mfunc = new DelegateFactory.System_Action_UnityEngine_Objects_Event(func, self);
			System.Action<UnityEngine.Object[]> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_UnityEngine_Objects(IntPtr L, int pos)
	{
		// The check is made against the array element type UnityEngine.Object[], not a single
		// Object.
		return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Object[]>), L, pos);
		}
		private void Push_System_Action_UnityEngine_Objects(IntPtr L, System.Action<UnityEngine.Object[]> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles two string arguments; null strings are accepted and ignored by the fallback.
		/// </summary>
		public System.Action<string, string> System_Action_string_string(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			System.Action<string, string> fn=delegate(string param0, string param1)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.System_Action_string_string_Event mfunc = new DelegateFactory.System_Action_string_string_Event(func);
			System.Action<string, string> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.System_Action_string_string_Event mfunc = new DelegateFactory.System_Action_string_string_Event(func, self);
			System.Action<string, string> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_System_Action_string_string(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(System.Action<string, string>), L, pos);
		}
		private void Push_System_Action_string_string(IntPtr L, System.Action<string, string> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// EventHandler takes three arguments: a GameObject, a PointerEventData and a second
		/// GameObject.
		/// </summary>
		public EventInterface.EventHandler EventInterface_EventHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			// All three parameters must be listed for the anonymous method to match the delegate,
			// even though the body uses none of them.
			EventInterface.EventHandler fn=delegate(UnityEngine.GameObject param0, UnityEngine.EventSystems.PointerEventData param1, UnityEngine.GameObject param2)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.EventInterface_EventHandler_Event mfunc = new DelegateFactory.EventInterface_EventHandler_Event(func);
			EventInterface.EventHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.EventInterface_EventHandler_Event mfunc = new DelegateFactory.EventInterface_EventHandler_Event(func, self);
			EventInterface.EventHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_EventInterface_EventHandler(IntPtr L, int pos)
	{
		// Checks against EventInterface.EventHandler, a delegate type distinct from any Action
		// with the same parameters.
		return TypeChecker.CheckDelegateType(typeof(EventInterface.EventHandler), L, pos);
		}
		private void Push_EventInterface_EventHandler(IntPtr L, EventInterface.EventHandler o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Returns a UnityAction&lt;BaseEventData&gt; rather than a System.Action, so the result
		/// fits only where that Unity delegate type is expected.
		/// </summary>
		public UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> fn=delegate(UnityEngine.EventSystems.BaseEventData param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData_Event mfunc = new DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData_Event(func);
			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData_Event mfunc = new DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData_Event(func, self);
			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData(IntPtr L, int pos)
	{
		// UnityAction<BaseEventData> and Action<BaseEventData> are different delegate types, so
		// this check is specific to the Unity one.
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>), L, pos);
		}
		private void Push_UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// Handles a UnityAction that receives a Collider.
		/// </summary>
		public UnityEngine.Events.UnityAction<UnityEngine.Collider> UnityEngine_Events_UnityAction_UnityEngine_Collider(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			UnityEngine.Events.UnityAction<UnityEngine.Collider> fn=delegate(UnityEngine.Collider param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			// Only func is stored when flag is false, the same as the other non-self branches.
			DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_Collider_Event mfunc = new DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_Collider_Event(func);
			UnityEngine.Events.UnityAction<UnityEngine.Collider> fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_Collider_Event mfunc = new DelegateFactory.UnityEngine_Events_UnityAction_UnityEngine_Collider_Event(func, self);
			UnityEngine.Events.UnityAction<UnityEngine.Collider> fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_UnityEngine_Events_UnityAction_UnityEngine_Collider(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.Collider>), L, pos);
		}
		private void Push_UnityEngine_Events_UnityAction_UnityEngine_Collider(IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.Collider> o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// BTreeEndHandler receives a MyBehaviorTree and a BTreeState value.
		/// </summary>
		public MyBehaviorTree.BTreeEndHandler MyBehaviorTree_BTreeEndHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			// The state argument is ignored along with the tree when no function is given.
			MyBehaviorTree.BTreeEndHandler fn=delegate(MyBehaviorTree param0, BTreeState param1)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.MyBehaviorTree_BTreeEndHandler_Event mfunc = new DelegateFactory.MyBehaviorTree_BTreeEndHandler_Event(func);
			MyBehaviorTree.BTreeEndHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.MyBehaviorTree_BTreeEndHandler_Event mfunc = new DelegateFactory.MyBehaviorTree_BTreeEndHandler_Event(func, self);
			MyBehaviorTree.BTreeEndHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_MyBehaviorTree_BTreeEndHandler(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(MyBehaviorTree.BTreeEndHandler), L, pos);
		}
		private void Push_MyBehaviorTree_BTreeEndHandler(IntPtr L, MyBehaviorTree.BTreeEndHandler o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// BTreeStartHandler receives only the MyBehaviorTree, with no state value.
		/// </summary>
		public MyBehaviorTree.BTreeStartHandler MyBehaviorTree_BTreeStartHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			MyBehaviorTree.BTreeStartHandler fn=delegate(MyBehaviorTree param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.MyBehaviorTree_BTreeStartHandler_Event mfunc = new DelegateFactory.MyBehaviorTree_BTreeStartHandler_Event(func);
			MyBehaviorTree.BTreeStartHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.MyBehaviorTree_BTreeStartHandler_Event mfunc = new DelegateFactory.MyBehaviorTree_BTreeStartHandler_Event(func, self);
			MyBehaviorTree.BTreeStartHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_MyBehaviorTree_BTreeStartHandler(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(MyBehaviorTree.BTreeStartHandler), L, pos);
		}
		/// <summary>
		/// Pushes the delegate as a plain Delegate, like every other Push_ member here.
		/// </summary>
		private void Push_MyBehaviorTree_BTreeStartHandler(IntPtr L, MyBehaviorTree.BTreeStartHandler o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// LoadSuccessHandler receives a Scene from UnityEngine.SceneManagement.
		/// </summary>
		public UILoadScene.LoadSuccessHandler UILoadScene_LoadSuccessHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			// Scene is a struct, so the fallback receives a value that it ignores.
			UILoadScene.LoadSuccessHandler fn=delegate(UnityEngine.SceneManagement.Scene param0)
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			DelegateFactory.UILoadScene_LoadSuccessHandler_Event mfunc = new DelegateFactory.UILoadScene_LoadSuccessHandler_Event(func);
			UILoadScene.LoadSuccessHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			DelegateFactory.UILoadScene_LoadSuccessHandler_Event mfunc = new DelegateFactory.UILoadScene_LoadSuccessHandler_Event(func, self);
			UILoadScene.LoadSuccessHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
	private bool Check_UILoadScene_LoadSuccessHandler(IntPtr L, int pos)
	{
		return TypeChecker.CheckDelegateType(typeof(UILoadScene.LoadSuccessHandler), L, pos);
		}
		private void Push_UILoadScene_LoadSuccessHandler(IntPtr L, UILoadScene.LoadSuccessHandler o)
	{
		ToLua.Push(L, (Delegate)o);
		}
		/// <summary>
		/// CountDownAchieveHandler takes no arguments and returns nothing; the null fallback does
		/// nothing.
		/// </summary>
		public CountDownScript.CountDownAchieveHandler CountDownScript_CountDownAchieveHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func==null)
		{
			CountDownScript.CountDownAchieveHandler fn=delegate()
	{
	}
;
			return fn;
			}
		if (!flag)
		{
			// Without self, only the function is kept on the Event object.
			DelegateFactory.CountDownScript_CountDownAchieveHandler_Event mfunc = new DelegateFactory.CountDownScript_CountDownAchieveHandler_Event(func);
			CountDownScript.CountDownAchieveHandler fn;
			fn=mfunc.Call;
			mfunc.method = fn.Method;
			return fn;
		}
		else
		{
			// With flag true, the self table is stored beside func and CallWithSelf is bound
			// instead of Call.
			DelegateFactory.CountDownScript_CountDownAchieveHandler_Event mfunc = new DelegateFactory.CountDownScript_CountDownAchieveHandler_Event(func, self);
			CountDownScript.CountDownAchieveHandler fn;
			fn=mfunc.CallWithSelf;
			mfunc.method = fn.Method;
			return fn;
		}
	}
}
