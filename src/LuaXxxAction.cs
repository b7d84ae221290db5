/*
 * Forwards each Behavior Designer task callback to a Lua table instance, so the task's behaviour
 * is written in Lua while this class only dispatches. OnAwake calls the Lua constructor with this
 * task and actionData, then looks up each callback on the returned table by name and caches it in
 * a field. Every override calls its cached function with the table as the first argument, and
 * falls back to the base Task method when that field is null. OnBehaviorComplete disposes every
 * cached reference and the table, so OnAwake must run before any forwarding takes place. After
 * completion, all calls use the base behaviour until OnAwake builds a new instance.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using LuaInterface;
using LuaFramework;

[TaskCategory("MyActions")]

public class LuaXxxAction : Action
{

    /// <summary>
    /// Constructor input for the Lua side; when it is null no instance is built, and every override
    /// keeps using the base Task method.
    /// </summary>
    public LuaKVData actionData;

    /// <summary>
    /// Lua instance returned by the constructor; it is passed as the first argument to every cached
    /// function, so it plays the role of self on the Lua side.
    /// </summary>
    private LuaTable luaClsInst;
    /// <summary>
    /// Cached callback references, all filled in one pass in OnAwake and cleared in
    /// OnBehaviorComplete; a null field sends its override to the base implementation.
    /// </summary>
    private LuaFunction luaGetPriority;
    private LuaFunction luaGetUtility;
    private LuaFunction luaOnAnimatorIK;
    private LuaFunction luaOnAwake;
    private LuaFunction luaOnBehaviorComplete;
    private LuaFunction luaOnBehaviorRestart;
    private LuaFunction luaOnCollisionEnter;
    private LuaFunction luaOnCollisionEnter2D;
    private LuaFunction luaOnCollisionExit;
    private LuaFunction luaOnCollisionExit2D;
    private LuaFunction luaOnConditionalAbort;
    private LuaFunction luaOnControllerColliderHit;
    private LuaFunction luaOnDrawGizmos;
    private LuaFunction luaOnEnd;
    private LuaFunction luaOnFixedUpdate;
    private LuaFunction luaOnLateUpdate;
    private LuaFunction luaOnPause;
    private LuaFunction luaOnReset;
    private LuaFunction luaOnStart;
    private LuaFunction luaOnTriggerEnter;
    private LuaFunction luaOnTriggerEnter2D;
    private LuaFunction luaOnTriggerExit;
    private LuaFunction luaOnTriggerExit2D;
    private LuaFunction luaOnUpdate;

	[NoToLua]
	public override float GetPriority() {
		float res;
		if (luaGetPriority != null) {
			// The Lua return value is converted to float by the generic Invoke, so the Lua
			// function must return a number.
			res = luaGetPriority.Invoke<LuaTable, float>(luaClsInst);
		} else {
			res = base.GetPriority();
		}
		return res;
	}

	[NoToLua]
	public override float GetUtility() {
		float res;
		if (luaGetUtility != null) {
			res = luaGetUtility.Invoke<LuaTable, float>(luaClsInst);
		} else {
			res = base.GetUtility();
		}
		return res;
	}

	[NoToLua]
	public override void OnAnimatorIK() {
		if (luaOnAnimatorIK != null) {
			luaOnAnimatorIK.Call<LuaTable>(luaClsInst);
		} else {
			base.OnAnimatorIK();
		}
	}

	[NoToLua]
	public override void OnAwake() {
		if (actionData != null) {
			// The constructor is looked up by its dotted global path and disposed right after the
			// call, because only the instance it returns is kept.
			LuaFunction luaNewXxxAction = LuaHelper.GetLuaManager().GetFunction("LuaXxxActionParse.NewXxxAction");
			if (luaNewXxxAction != null) {
				// The constructor receives this C# task as well as the data, so the Lua instance
				// can call back into the task.
				luaClsInst = luaNewXxxAction.Invoke<LuaXxxAction, LuaKVData, LuaTable>(this, actionData);
				luaNewXxxAction.Dispose();
			}
			// If the constructor is missing or returns nil, the lookups are skipped and every
			// callback field stays as it was, which is null on a first awake.
			if (luaClsInst != null) {
				luaGetPriority = luaClsInst.GetLuaFunction("GetPriority");
				luaGetUtility = luaClsInst.GetLuaFunction("GetUtility");
				luaOnAnimatorIK = luaClsInst.GetLuaFunction("OnAnimatorIK");
				luaOnAwake = luaClsInst.GetLuaFunction("OnAwake");
				luaOnBehaviorComplete = luaClsInst.GetLuaFunction("OnBehaviorComplete");
				luaOnBehaviorRestart = luaClsInst.GetLuaFunction("OnBehaviorRestarte");
				luaOnCollisionEnter = luaClsInst.GetLuaFunction("OnCollisionEnter");
				luaOnCollisionEnter2D = luaClsInst.GetLuaFunction("OnCollisionEnter2D");
				luaOnCollisionExit = luaClsInst.GetLuaFunction("OnCollisionExit");
				luaOnCollisionExit2D = luaClsInst.GetLuaFunction("OnCollisionExit2D");
				luaOnConditionalAbort = luaClsInst.GetLuaFunction("OnConditionalAbort");
				luaOnControllerColliderHit = luaClsInst.GetLuaFunction("OnControllerColliderHit");
				luaOnDrawGizmos = luaClsInst.GetLuaFunction("OnDrawGizmos");
				luaOnEnd = luaClsInst.GetLuaFunction("OnEnd");
				luaOnFixedUpdate = luaClsInst.GetLuaFunction("OnFixedUpdate");
				luaOnLateUpdate = luaClsInst.GetLuaFunction("OnLateUpdate");
				luaOnPause = luaClsInst.GetLuaFunction("OnPause");
				luaOnReset = luaClsInst.GetLuaFunction("OnReset");
				luaOnStart = luaClsInst.GetLuaFunction("OnStart");
				luaOnTriggerEnter = luaClsInst.GetLuaFunction("OnTriggerEnter");
				luaOnTriggerEnter2D = luaClsInst.GetLuaFunction("OnTriggerEnter2D");
				luaOnTriggerExit = luaClsInst.GetLuaFunction("OnTriggerExit");
				luaOnTriggerExit2D = luaClsInst.GetLuaFunction("OnTriggerExit2D");
				luaOnUpdate = luaClsInst.GetLuaFunction("OnUpdate");
			}
		}
		// The Lua OnAwake is among the functions cached just above, so it runs right after the
		// lookup pass has finished.
		if (luaOnAwake != null) {
			luaOnAwake.Call<LuaTable>(luaClsInst);
		} else {
			base.OnAwake();
		}
	}

	[NoToLua]
	public override void OnBehaviorComplete() {
		// The completion callback runs before the release below, so the Lua side can still use its
		// instance here.
		if (luaOnBehaviorComplete != null) {
			luaOnBehaviorComplete.Call<LuaTable>(luaClsInst);
		} else {
			base.OnBehaviorComplete();
		}
		// Each reference is disposed and nulled in turn; once nulled, the matching override falls
		// back to base even if the task keeps receiving calls.
		if (luaGetPriority != null) {
			luaGetPriority.Dispose();
			luaGetPriority = null;
		}
		if (luaGetUtility != null) {
			luaGetUtility.Dispose();
			luaGetUtility = null;
		}
		if (luaOnAnimatorIK != null) {
			luaOnAnimatorIK.Dispose();
			luaOnAnimatorIK = null;
		}
		if (luaOnAwake != null) {
			luaOnAwake.Dispose();
			luaOnAwake = null;
		}
		if (luaOnBehaviorComplete != null) {
			luaOnBehaviorComplete.Dispose();
			luaOnBehaviorComplete = null;
		}
		if (luaOnBehaviorRestart != null) {
			luaOnBehaviorRestart.Dispose();
			luaOnBehaviorRestart = null;
		}
		if (luaOnCollisionEnter != null) {
			luaOnCollisionEnter.Dispose();
			luaOnCollisionEnter = null;
		}
		if (luaOnCollisionEnter2D != null) {
			luaOnCollisionEnter2D.Dispose();
			luaOnCollisionEnter2D = null;
		}
		if (luaOnCollisionExit != null) {
			luaOnCollisionExit.Dispose();
			luaOnCollisionExit = null;
		}
		if (luaOnCollisionExit2D != null) {
			luaOnCollisionExit2D.Dispose();
			luaOnCollisionExit2D = null;
		}
		if (luaOnConditionalAbort != null) {
			luaOnConditionalAbort.Dispose();
			luaOnConditionalAbort = null;
		}
		if (luaOnControllerColliderHit != null) {
			luaOnControllerColliderHit.Dispose();
			luaOnControllerColliderHit = null;
		}
		if (luaOnDrawGizmos != null) {
			luaOnDrawGizmos.Dispose();
			luaOnDrawGizmos = null;
		}
		if (luaOnEnd != null) {
			luaOnEnd.Dispose();
			luaOnEnd = null;
		}
		if (luaOnFixedUpdate != null) {
			luaOnFixedUpdate.Dispose();
			luaOnFixedUpdate = null;
		}
		if (luaOnLateUpdate != null) {
			luaOnLateUpdate.Dispose();
			luaOnLateUpdate = null;
		}
		if (luaOnPause != null) {
			luaOnPause.Dispose();
			luaOnPause = null;
		}
		if (luaOnReset != null) {
			luaOnReset.Dispose();
			luaOnReset = null;
		}
		if (luaOnStart != null) {
			luaOnStart.Dispose();
			luaOnStart = null;
		}
		if (luaOnTriggerEnter != null) {
			luaOnTriggerEnter.Dispose();
			luaOnTriggerEnter = null;
		}
		if (luaOnTriggerEnter2D != null) {
			luaOnTriggerEnter2D.Dispose();
			luaOnTriggerEnter2D = null;
		}
		if (luaOnTriggerExit != null) {
			luaOnTriggerExit.Dispose();
			luaOnTriggerExit = null;
		}
		if (luaOnTriggerExit2D != null) {
			luaOnTriggerExit2D.Dispose();
			luaOnTriggerExit2D = null;
		}
		if (luaOnUpdate != null) {
			luaOnUpdate.Dispose();
			luaOnUpdate = null;
		}
		// The table is released last, after all the functions taken from it have been disposed.
		if (luaClsInst != null) {
			luaClsInst.Dispose();
			luaClsInst = null;
		}

	}

	[NoToLua]
	public override void OnBehaviorRestart() {
		if (luaOnBehaviorRestart != null) {
			luaOnBehaviorRestart.Call<LuaTable>(luaClsInst);
		} else {
			base.OnBehaviorRestart();
		}
	}

	[NoToLua]
	public override void OnCollisionEnter(Collision collision) {
		if (luaOnCollisionEnter != null) {
			// Event arguments follow the instance, so the Lua function receives self first and the
			// collision second.
			luaOnCollisionEnter.Call<LuaTable, Collision>(luaClsInst, collision);
		} else {
			base.OnCollisionEnter(collision);
		}
	}

	[NoToLua]
	public override void OnCollisionEnter2D(Collision2D collision) {
		if (luaOnCollisionEnter2D != null) {
			luaOnCollisionEnter2D.Call<LuaTable, Collision2D>(luaClsInst, collision);
		} else {
			base.OnCollisionEnter2D(collision);
		}
	}

	[NoToLua]
	public override void OnCollisionExit(Collision collision) {
		if (luaOnCollisionExit != null) {
			luaOnCollisionExit.Call<LuaTable, Collision>(luaClsInst, collision);
		} else {
			base.OnCollisionExit(collision);
		}
	}

	[NoToLua]
	public override void OnCollisionExit2D(Collision2D collision) {
		if (luaOnCollisionExit2D != null) {
			luaOnCollisionExit2D.Call<LuaTable, Collision2D>(luaClsInst, collision);
		} else {
			base.OnCollisionExit2D(collision);
		}
	}

	[NoToLua]
	public override void OnConditionalAbort() {
		if (luaOnConditionalAbort != null) {
			luaOnConditionalAbort.Call<LuaTable>(luaClsInst);
		} else {
			base.OnConditionalAbort();
		}
	}

	[NoToLua]
	public override void OnControllerColliderHit(ControllerColliderHit hit) {
		if (luaOnControllerColliderHit != null) {
			luaOnControllerColliderHit.Call<LuaTable, ControllerColliderHit>(luaClsInst, hit);
		} else {
			base.OnControllerColliderHit(hit);
		}
	}

	[NoToLua]
	public override void OnDrawGizmos() {
		if (luaOnDrawGizmos != null) {
			luaOnDrawGizmos.Call<LuaTable>(luaClsInst);
		} else {
			base.OnDrawGizmos();
		}
	}

	[NoToLua]
	public override void OnEnd() {
		if (luaOnEnd != null) {
			luaOnEnd.Call<LuaTable>(luaClsInst);
		} else {
			base.OnEnd();
		}
	}

	[NoToLua]
	public override void OnFixedUpdate() {
		if (luaOnFixedUpdate != null) {
			luaOnFixedUpdate.Call<LuaTable>(luaClsInst);
		} else {
			base.OnFixedUpdate();
		}
	}

	public override void OnLateUpdate() {
		if (luaOnLateUpdate != null) {
			luaOnLateUpdate.Call<LuaTable>(luaClsInst);
		} else {
			base.OnLateUpdate();
		}
	}

	[NoToLua]
	public override void OnPause(bool paused) {
		if (luaOnPause != null) {
			luaOnPause.Call<LuaTable>(luaClsInst);
		} else {
			base.OnPause(paused);
		}
	}

	[NoToLua]
	public override void OnReset() {
		if (luaOnReset != null) {
			luaOnReset.Call<LuaTable>(luaClsInst);
		} else {
			base.OnReset();
		}
	}

	[NoToLua]
	public override void OnStart() {
		if (luaOnStart != null) {
			luaOnStart.Call<LuaTable>(luaClsInst);
		} else {
			base.OnStart();
		}
	}

	[NoToLua]
	public override void OnTriggerEnter(Collider other) {
		if (luaOnTriggerEnter != null) {
			luaOnTriggerEnter.Call<LuaTable, Collider>(luaClsInst, other);
		} else {
			base.OnTriggerEnter(other);
		}
	}

	[NoToLua]
	public override void OnTriggerEnter2D(Collider2D other) {
		if (luaOnTriggerEnter2D != null) {
			luaOnTriggerEnter2D.Call<LuaTable, Collider2D>(luaClsInst, other);
		} else {
			base.OnTriggerEnter2D(other);
		}
	}

	[NoToLua]
	public override void OnTriggerExit(Collider other) {
		if (luaOnTriggerExit != null) {
			luaOnTriggerExit.Call<LuaTable, Collider>(luaClsInst, other);
		} else {
			base.OnTriggerExit(other);
		}
	}

	[NoToLua]
	public override void OnTriggerExit2D(Collider2D other) {
		if (luaOnTriggerExit2D != null) {
			luaOnTriggerExit2D.Call<LuaTable, Collider2D>(luaClsInst, other);
		} else {
			base.OnTriggerExit2D(other);
		}
	}

	[NoToLua]
	public override TaskStatus OnUpdate() {
		TaskStatus res;
		if (luaOnUpdate != null) {
			res = luaOnUpdate.Invoke<LuaTable, TaskStatus>(luaClsInst);
		} else {
			res = base.OnUpdate();
		}
		return res;
	}

}
