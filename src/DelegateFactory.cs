/*
 * Lets Lua functions stand in for C# delegates and lets delegates move across the Lua stack, for
 * engine, UI, camera and game-script callbacks. Init starts the registration that maps each
 * delegate Type in dict to a DelegateCreate. Each factory member passes its exact delegate Type to
 * LuaDelegate.Create and casts the result back to that type. Each Check member tests a Lua stack
 * slot against one delegate type, and each Push member hands a C# delegate to Lua. The nested
 * LuaDelegate subclasses expose methods shaped like each delegate; they forward arguments to Run
 * or RunSelf and convert a Lua return value with Result<T> where the delegate has one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Cinemachine;
using LuaInterface;
using LuaFramework;
using BehaviorDesigner.Runtime;
//初始化导出给Lua使用的Delegate类
public partial class DelegateFactory
{
    /// <summary>
    /// Init does nothing but forward to Register. The initializer of dict creates it empty, so a
    /// lookup of a delegate type made before Init has run finds no creator.
    /// </summary>
    public static void Init()
    {
        Register();
    }

    /// <summary>
    /// Has the same parameter list as each public factory member below, so a factory such as
    /// System_Action can be bound to it. Method-group conversion accepts the narrower return type
    /// because every delegate type is a reference type deriving from System.Delegate. flag decides
    /// whether self reaches the delegate that gets built.
    /// </summary>
    public delegate System.Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);

    /// <summary>
    /// The creator of each delegate type by its runtime Type, filled by Register.
    /// </summary>
    public static System.Collections.Generic.Dictionary<System.Type, DelegateCreate> dict = new System.Collections.Generic.Dictionary<System.Type, DelegateCreate>();
    /// <summary>
    /// The factory, Check and Push members are instance methods, not static ones. This single
    /// static instance gives static code an object to call them on or bind them to, and it is
    /// created when the class is first initialized.
    /// </summary>
    static DelegateFactory factory = new DelegateFactory();

    // The one do-nothing OnPostPipelineStageDelegate the factory hands out for a null function.
    static Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate bpo;
    /// <summary>
    /// Has an empty body and the parameter list of OnPostPipelineStageDelegate (camera, int stage,
    /// float deltaTime). It can therefore back a delegate of that type that returns at once without
    /// reaching Lua.
    /// </summary>
    static void brv(Cinemachine.CinemachineVirtualCameraBase vcam, int stage, float deltaTime) { }

    // The delegate types whose factory members the other pieces lack: the delegate calls the Lua function
    // (with self first when flag is set); a null function gives a delegate that does nothing.
    public System.Action System_Action(LuaFunction func, LuaTable self, bool flag) { return (System.Action)LuaDelegate.Create(typeof(System.Action), func, flag ? self : null); }
    /// <summary>
    /// Asks TypeChecker whether the value at index pos on the stack of state L fits System.Action.
    /// pos follows Lua stack indexing, where 1 is the bottom and negative numbers count down from
    /// the top.
    /// </summary>
    bool Check_System_Action(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action), L, pos); }
    /// <summary>
    /// Works in the opposite direction to the factory: a C# delegate that already exists is pushed
    /// onto the stack of L through ToLua.Push, so Lua code receives it as a value.
    /// </summary>
    void Push_System_Action(System.IntPtr L, System.Action o) { ToLua.Push(L, o); }
    /// <summary>
    /// Worked case: with flag false and a table t as self, the conditional passes null, so the
    /// delegate calls func without t. With flag true it passes t. The cast throws
    /// InvalidCastException if Create returns a delegate of another type, and lets a null result
    /// through.
    /// </summary>
    public UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Events.UnityAction)LuaDelegate.Create(typeof(UnityEngine.Events.UnityAction), func, flag ? self : null); }
    /// <summary>
    /// Same test as the System.Action check, against UnityAction instead. Each delegate type gets
    /// its own Check member because the typeof argument is fixed inside the body.
    /// </summary>
    bool Check_UnityEngine_Events_UnityAction(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction), L, pos); }
    void Push_UnityEngine_Events_UnityAction(System.IntPtr L, UnityEngine.Events.UnityAction o) { ToLua.Push(L, o); }
    /// <summary>
    /// The typeof argument names the exact delegate type, so Create builds an instance of that
    /// type. The cast only restores the static type for the caller.
    /// </summary>
    public UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Application.LowMemoryCallback)LuaDelegate.Create(typeof(UnityEngine.Application.LowMemoryCallback), func, flag ? self : null); }
    bool Check_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LowMemoryCallback), L, pos); }
    void Push_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, UnityEngine.Application.LowMemoryCallback o) { ToLua.Push(L, o); }
    /// <summary>
    /// Follows the same three-step pattern as the members above: build through Create with the
    /// named type, check a stack slot, push a delegate.
    /// </summary>
    public UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Application.AdvertisingIdentifierCallback)LuaDelegate.Create(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), func, flag ? self : null); }
    bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), L, pos); }
    void Push_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, UnityEngine.Application.AdvertisingIdentifierCallback o) { ToLua.Push(L, o); }
    /// <summary>
    /// Any delegate built here calls into Lua each time it is invoked. The flag and self rule is
    /// the same as for every other factory member.
    /// </summary>
    public UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Application.LogCallback)LuaDelegate.Create(typeof(UnityEngine.Application.LogCallback), func, flag ? self : null); }
    bool Check_UnityEngine_Application_LogCallback(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LogCallback), L, pos); }
    void Push_UnityEngine_Application_LogCallback(System.IntPtr L, UnityEngine.Application.LogCallback o) { ToLua.Push(L, o); }
    /// <summary>
    /// For a generic delegate, Create receives the closed type, here Action&lt;AsyncOperation&gt;,
    /// and the member name spells out its type argument after the outer type.
    /// </summary>
    public System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation(LuaFunction func, LuaTable self, bool flag) { return (System.Action<UnityEngine.AsyncOperation>)LuaDelegate.Create(typeof(System.Action<UnityEngine.AsyncOperation>), func, flag ? self : null); }
    bool Check_System_Action_UnityEngine_AsyncOperation(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.AsyncOperation>), L, pos); }
    void Push_System_Action_UnityEngine_AsyncOperation(System.IntPtr L, System.Action<UnityEngine.AsyncOperation> o) { ToLua.Push(L, o); }
    /// <summary>
    /// The AudioClip callbacks get separate members because Create, TypeChecker and the cast all
    /// work on the exact delegate type, not on its signature.
    /// </summary>
    public UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.AudioClip.PCMReaderCallback)LuaDelegate.Create(typeof(UnityEngine.AudioClip.PCMReaderCallback), func, flag ? self : null); }
    bool Check_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMReaderCallback), L, pos); }
    void Push_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, UnityEngine.AudioClip.PCMReaderCallback o) { ToLua.Push(L, o); }
    public UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.AudioClip.PCMSetPositionCallback)LuaDelegate.Create(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), func, flag ? self : null); }
    bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), L, pos); }
    void Push_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, UnityEngine.AudioClip.PCMSetPositionCallback o) { ToLua.Push(L, o); }
    /// <summary>
    /// CameraCallback is built, checked and pushed exactly like the parameterless delegates above.
    /// Only the typeof argument and the cast differ.
    /// </summary>
    public UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Camera.CameraCallback)LuaDelegate.Create(typeof(UnityEngine.Camera.CameraCallback), func, flag ? self : null); }
    bool Check_UnityEngine_Camera_CameraCallback(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Camera.CameraCallback), L, pos); }
    void Push_UnityEngine_Camera_CameraCallback(System.IntPtr L, UnityEngine.Camera.CameraCallback o) { ToLua.Push(L, o); }
    public UnityEngine.Canvas.WillRenderCanvases UnityEngine_Canvas_WillRenderCanvases(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Canvas.WillRenderCanvases)LuaDelegate.Create(typeof(UnityEngine.Canvas.WillRenderCanvases), func, flag ? self : null); }
    bool Check_UnityEngine_Canvas_WillRenderCanvases(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Canvas.WillRenderCanvases), L, pos); }
    void Push_UnityEngine_Canvas_WillRenderCanvases(System.IntPtr L, UnityEngine.Canvas.WillRenderCanvases o) { ToLua.Push(L, o); }
    /// <summary>
    /// Nested delegate types are named outer type first, then the delegate, joined by underscores:
    /// RectTransform plus ReapplyDrivenProperties gives this member's suffix.
    /// </summary>
    public UnityEngine.RectTransform.ReapplyDrivenProperties UnityEngine_RectTransform_ReapplyDrivenProperties(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.RectTransform.ReapplyDrivenProperties)LuaDelegate.Create(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), func, flag ? self : null); }
    bool Check_UnityEngine_RectTransform_ReapplyDrivenProperties(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), L, pos); }
    void Push_UnityEngine_RectTransform_ReapplyDrivenProperties(System.IntPtr L, UnityEngine.RectTransform.ReapplyDrivenProperties o) { ToLua.Push(L, o); }
    /// <summary>
    /// Flattens the full namespace and both type arguments into one identifier, which is why the
    /// name is long. The Check and Push members for the same type carry the identical suffix.
    /// </summary>
    public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>)LuaDelegate.Create(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), func, flag ? self : null); }
    bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), L, pos); }
    void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode(System.IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> o) { ToLua.Push(L, o); }
    /// <summary>
    /// Single-argument form of the scene UnityAction. It is a different closed generic type from
    /// the two-argument forms, so it gets its own triple of members.
    /// </summary>
    public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>)LuaDelegate.Create(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), func, flag ? self : null); }
    bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), L, pos); }
    void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene(System.IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene> o) { ToLua.Push(L, o); }
    /// <summary>
    /// Two Scene arguments. It is distinguished from the Scene plus LoadSceneMode form only by its
    /// second type argument, which the name encodes.
    /// </summary>
    public UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(LuaFunction func, LuaTable self, bool flag) { return (UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>)LuaDelegate.Create(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), func, flag ? self : null); }
    bool Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), L, pos); }
    void Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene(System.IntPtr L, UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene> o) { ToLua.Push(L, o); }
    /// <summary>
    /// For CountDownScript.CountDownAchieveHandler this piece holds only the Check and Push
    /// members. The LuaDelegate subclass for the same type is
    /// CountDownScript_CountDownAchieveHandler_Event, at the end of the class.
    /// </summary>
    bool Check_CountDownScript_CountDownAchieveHandler(System.IntPtr L, int pos) { return TypeChecker.CheckDelegateType(typeof(CountDownScript.CountDownAchieveHandler), L, pos); }
    void Push_CountDownScript_CountDownAchieveHandler(System.IntPtr L, CountDownScript.CountDownAchieveHandler o) { ToLua.Push(L, o); }

    // The wrappers the factories bind: Call runs the Lua function with the arguments, CallWithSelf with self first.
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler_Event : LuaDelegate
    {
        /// <summary>
        /// self defaults to null, so a wrapper built from func alone stores no table for RunSelf to
        /// pass on.
        /// </summary>
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Matches ExecuteEvents.EventFunction&lt;IPointerEnterHandler&gt;. The handler and the
        /// event data reach Lua in that order, and nothing is returned.
        /// </summary>
        public void Call(UnityEngine.EventSystems.IPointerEnterHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IPointerEnterHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Same shape as the pointer-enter wrapper, for IPointerExitHandler. param0 is typed to that
    /// interface, so Call only accepts a handler implementing it.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IPointerExitHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IPointerExitHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Pointer-down variant. The second argument is typed BaseEventData, the type the event
    /// function delegate declares, not PointerEventData.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IPointerDownHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IPointerDownHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Pointer-up variant. It passes two arguments and returns nothing, like every EventFunction
    /// wrapper here.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IPointerUpHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IPointerUpHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Click variant. Call and CallWithSelf differ only in using Run or RunSelf.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IPointerClickHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IPointerClickHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Variant for the handler that runs before a drag starts. It has the same two-argument,
    /// no-result shape as the other EventFunction wrappers.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IInitializePotentialDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IInitializePotentialDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Begin-drag variant. Begin-drag, drag and end-drag each have their own handler interface, so
    /// each needs its own wrapper class.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IBeginDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IBeginDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Drag variant. It is invoked once per call of the delegate, with the handler and the event
    /// data.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// End-drag variant. It has the same argument order as the other drag wrappers: handler first,
    /// event data second.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IEndDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IEndDragHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Drop variant for IDropHandler.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IDropHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IDropHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Scroll variant for IScrollHandler.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IScrollHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IScrollHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Variant for IUpdateSelectedHandler. The event data stays typed as the BaseEventData base
    /// class.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IUpdateSelectedHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IUpdateSelectedHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Select variant. Its arguments are the same as the deselect wrapper apart from the handler
    /// interface.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.ISelectHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.ISelectHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Deselect variant for IDeselectHandler.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IDeselectHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IDeselectHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Move variant. It uses BaseEventData here as well, matching the generic event function
    /// signature.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.IMoveHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.IMoveHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Submit variant for ISubmitHandler.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.ISubmitHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.ISubmitHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    /// <summary>
    /// Cancel variant, the last of the EventFunction wrappers.
    /// </summary>
    public class UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler_Event : LuaDelegate
    {
        public UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        public void Call(UnityEngine.EventSystems.ICancelHandler param0, UnityEngine.EventSystems.BaseEventData param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.EventSystems.ICancelHandler param0, UnityEngine.EventSystems.BaseEventData param1) { RunSelf(param0, param1); }
    }
    public class UnityEngine_UI_InputField_OnValidateInput_Event : LuaDelegate
    {
        public UnityEngine_UI_InputField_OnValidateInput_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Returns the char the Lua function gives back, converted by Result&lt;char&gt;. The
        /// arguments are the text, an int index and the added char, in the order
        /// InputField.OnValidateInput declares them.
        /// </summary>
        public char Call(string param0, int param1, char param2) { return Result<char>(Run(param0, param1, param2)); }
        /// <summary>
        /// Same conversion as Call, with the stored table placed ahead of the three arguments.
        /// </summary>
        public char CallWithSelf(string param0, int param1, char param2) { return Result<char>(RunSelf(param0, param1, param2)); }
    }
    public class UnityEngine_Events_UnityAction_string_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_string_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Wrapper for UnityAction&lt;string&gt;. A null string is passed through as an ordinary
        /// argument.
        /// </summary>
        public void Call(string param0) { Run(param0); }
        public void CallWithSelf(string param0) { RunSelf(param0); }
    }
    public class Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate_Event : LuaDelegate
    {
        public Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Argument order mirrors brv: the virtual camera, the int stage and the float deltaTime.
        /// </summary>
        public void Call(Cinemachine.CinemachineVirtualCameraBase param0, int param1, float param2) { Run(param0, param1, param2); }
        public void CallWithSelf(Cinemachine.CinemachineVirtualCameraBase param0, int param1, float param2) { RunSelf(param0, param1, param2); }
    }
    public class Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate_Event : LuaDelegate
    {
        public Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Result&lt;Transform&gt; converts the Lua return into the Transform the delegate must
        /// yield. param2 is an array, but it is one of three arguments, so unlike the
        /// UnityEngine.Object[] wrapper it needs no cast to stay a single value.
        /// </summary>
        public UnityEngine.Transform Call(Cinemachine.CinemachineVirtualCamera param0, string param1, UnityEngine.MonoBehaviour[] param2) { return Result<UnityEngine.Transform>(Run(param0, param1, param2)); }
        public UnityEngine.Transform CallWithSelf(Cinemachine.CinemachineVirtualCamera param0, string param1, UnityEngine.MonoBehaviour[] param2) { return Result<UnityEngine.Transform>(RunSelf(param0, param1, param2)); }
    }
    public class Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate_Event : LuaDelegate
    {
        public Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Takes the GameObject to be destroyed and returns nothing.
        /// </summary>
        public void Call(UnityEngine.GameObject param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.GameObject param0) { RunSelf(param0); }
    }
    public class System_Action_object_Event : LuaDelegate
    {
        public System_Action_object_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// param0 is typed object, so any C# value, null included, can be passed to Call.
        /// </summary>
        public void Call(object param0) { Run(param0); }
        public void CallWithSelf(object param0) { RunSelf(param0); }
    }
    public class System_Action_float_Event : LuaDelegate
    {
        public System_Action_float_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Single float argument with no result.
        /// </summary>
        public void Call(float param0) { Run(param0); }
        public void CallWithSelf(float param0) { RunSelf(param0); }
    }
    public class System_Action_float_float_Event : LuaDelegate
    {
        public System_Action_float_float_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Two floats, passed on in declaration order.
        /// </summary>
        public void Call(float param0, float param1) { Run(param0, param1); }
        public void CallWithSelf(float param0, float param1) { RunSelf(param0, param1); }
    }
    public class System_Action_UnityEngine_Color_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Color_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Color is a struct, so Call receives its own copy of the caller's value.
        /// </summary>
        public void Call(UnityEngine.Color param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.Color param0) { RunSelf(param0); }
    }
    public class System_Action_UnityEngine_Color_object_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Color_object_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// A Color followed by an arbitrary object, in that order.
        /// </summary>
        public void Call(UnityEngine.Color param0, object param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.Color param0, object param1) { RunSelf(param0, param1); }
    }
    public class System_Action_UnityEngine_Vector2_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Vector2_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Single Vector2 argument with no result.
        /// </summary>
        public void Call(UnityEngine.Vector2 param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.Vector2 param0) { RunSelf(param0); }
    }
    public class System_Action_UnityEngine_Vector3_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Vector3_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Single Vector3 argument with no result.
        /// </summary>
        public void Call(UnityEngine.Vector3 param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.Vector3 param0) { RunSelf(param0); }
    }
    public class System_Action_float_object_Event : LuaDelegate
    {
        public System_Action_float_object_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// A float followed by an arbitrary object.
        /// </summary>
        public void Call(float param0, object param1) { Run(param0, param1); }
        public void CallWithSelf(float param0, object param1) { RunSelf(param0, param1); }
    }
    public class System_Action_LTEvent_Event : LuaDelegate
    {
        public System_Action_LTEvent_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Passes the LTEvent instance it is given.
        /// </summary>
        public void Call(LTEvent param0) { Run(param0); }
        public void CallWithSelf(LTEvent param0) { RunSelf(param0); }
    }
    public class LTDescr_EaseTypeDelegate_Event : LuaDelegate
    {
        public LTDescr_EaseTypeDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Takes no arguments and returns the Vector3 that Result&lt;Vector3&gt; makes of the Lua
        /// return. The Lua function has to compute that value from state it already holds.
        /// </summary>
        public UnityEngine.Vector3 Call() { return Result<UnityEngine.Vector3>(Run()); }
        public UnityEngine.Vector3 CallWithSelf() { return Result<UnityEngine.Vector3>(RunSelf()); }
    }
    public class LTDescr_ActionMethodDelegate_Event : LuaDelegate
    {
        public LTDescr_ActionMethodDelegate_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// No arguments and no result. A call only triggers the Lua function.
        /// </summary>
        public void Call() { Run(); }
        public void CallWithSelf() { RunSelf(); }
    }
    public class System_Action_UnityEngine_Vector3_object_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Vector3_object_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// A Vector3 followed by an arbitrary object.
        /// </summary>
        public void Call(UnityEngine.Vector3 param0, object param1) { Run(param0, param1); }
        public void CallWithSelf(UnityEngine.Vector3 param0, object param1) { RunSelf(param0, param1); }
    }
    public class BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event : LuaDelegate
    {
        public BehaviorDesigner_Runtime_Behavior_BehaviorHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Passes the Behavior that raised the callback.
        /// </summary>
        public void Call(BehaviorDesigner.Runtime.Behavior param0) { Run(param0); }
        public void CallWithSelf(BehaviorDesigner.Runtime.Behavior param0) { RunSelf(param0); }
    }
    public class LuaFramework_PanelManager_CreateHandler_Event : LuaDelegate
    {
        public LuaFramework_PanelManager_CreateHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// A string followed by a GameObject, in that order.
        /// </summary>
        public void Call(string param0, UnityEngine.GameObject param1) { Run(param0, param1); }
        public void CallWithSelf(string param0, UnityEngine.GameObject param1) { RunSelf(param0, param1); }
    }
    public class System_Action_UnityEngine_Objects_Event : LuaDelegate
    {
        public System_Action_UnityEngine_Objects_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Casting to object passes the array as one value. Uncast, a UnityEngine.Object[] is
        /// already an object[] by array covariance and would bind as the whole argument list of a
        /// params object[] parameter, so each element would arrive as a separate argument.
        /// </summary>
        public void Call(UnityEngine.Object[] param0) { Run((object)param0); }
        public void CallWithSelf(UnityEngine.Object[] param0) { RunSelf((object)param0); }
    }
    public class System_Action_string_string_Event : LuaDelegate
    {
        public System_Action_string_string_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Two strings, passed on in declaration order.
        /// </summary>
        public void Call(string param0, string param1) { Run(param0, param1); }
        public void CallWithSelf(string param0, string param1) { RunSelf(param0, param1); }
    }
    public class EventInterface_EventHandler_Event : LuaDelegate
    {
        public EventInterface_EventHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Three arguments: a GameObject, the PointerEventData, then a second GameObject, all
        /// forwarded without conversion.
        /// </summary>
        public void Call(UnityEngine.GameObject param0, UnityEngine.EventSystems.PointerEventData param1, UnityEngine.GameObject param2) { Run(param0, param1, param2); }
        public void CallWithSelf(UnityEngine.GameObject param0, UnityEngine.EventSystems.PointerEventData param1, UnityEngine.GameObject param2) { RunSelf(param0, param1, param2); }
    }
    public class UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Single BaseEventData argument, matching UnityAction&lt;BaseEventData&gt;.
        /// </summary>
        public void Call(UnityEngine.EventSystems.BaseEventData param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.EventSystems.BaseEventData param0) { RunSelf(param0); }
    }
    public class UnityEngine_Events_UnityAction_UnityEngine_Collider_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_UnityEngine_Collider_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Single Collider argument, matching UnityAction&lt;Collider&gt;.
        /// </summary>
        public void Call(UnityEngine.Collider param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.Collider param0) { RunSelf(param0); }
    }
    public class MyBehaviorTree_BTreeEndHandler_Event : LuaDelegate
    {
        public MyBehaviorTree_BTreeEndHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Passes the tree together with its BTreeState.
        /// </summary>
        public void Call(MyBehaviorTree param0, BTreeState param1) { Run(param0, param1); }
        public void CallWithSelf(MyBehaviorTree param0, BTreeState param1) { RunSelf(param0, param1); }
    }
    public class MyBehaviorTree_BTreeStartHandler_Event : LuaDelegate
    {
        public MyBehaviorTree_BTreeStartHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Passes only the tree. It is the one-argument counterpart of the end handler wrapper
        /// above.
        /// </summary>
        public void Call(MyBehaviorTree param0) { Run(param0); }
        public void CallWithSelf(MyBehaviorTree param0) { RunSelf(param0); }
    }
    public class UILoadScene_LoadSuccessHandler_Event : LuaDelegate
    {
        public UILoadScene_LoadSuccessHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// Passes the Scene struct it is given.
        /// </summary>
        public void Call(UnityEngine.SceneManagement.Scene param0) { Run(param0); }
        public void CallWithSelf(UnityEngine.SceneManagement.Scene param0) { RunSelf(param0); }
    }
    public class CountDownScript_CountDownAchieveHandler_Event : LuaDelegate
    {
        public CountDownScript_CountDownAchieveHandler_Event(LuaFunction func, LuaTable self = null) : base(func, self) { }
        /// <summary>
        /// No arguments and no result, like the parameterless LTDescr wrapper.
        /// </summary>
        public void Call() { Run(); }
        public void CallWithSelf() { RunSelf(); }
    }
}
