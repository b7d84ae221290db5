/*
 * Fills a Lua state with everything Lua scripts can reach from C#, in one call made once the state
 * exists. Bind first walks a tree of module tables using matched BeginModule/EndModule calls.
 * Inside that tree it runs each wrap class's Register at once and adds functions keyed by delegate
 * type names. It then places a long list of AddPreLoad entries between BeginPreLoad and
 * EndPreLoad; each entry ties a dotted name and a System.Type to a loader method instead of
 * registering the type right away. The module walk runs before the preload list, and the
 * wall-clock time of both is logged at the end.
 */
using System.Collections.Generic;


public static partial class LuaBinder
{

    /// <summary>
    /// All side effects land in the tables of L, the only input. The module calls form a strict
    /// stack: every BeginModule opens a table inside the current one, and every EndModule returns
    /// to its parent. Moving, dropping or adding a single EndModule therefore shifts every later
    /// registration into a different table. When adding a type, place its Register or RegFunction
    /// between the Begin/End pair of its namespace. Place any new AddPreLoad between BeginPreLoad
    /// and EndPreLoad.
    /// </summary>
    public static void Bind(LuaInterface.LuaState L)
    {
        // realtimeSinceStartup is in wall-clock seconds and keeps advancing while Time.timeScale
        // is zero. The cost logged at the end is therefore real registration time, even if the
        // game is paused.
        float startTime = UnityEngine.Time.realtimeSinceStartup;
        // A null name opens the global table rather than a named child. Its matching EndModule is
        // the last module call before BeginPreLoad, so every module below nests under it, and the
        // preload list runs with no module open.
        L.BeginModule(null);
        // These wrap class names carry no namespace prefix, so they register at global scope.
        // Their Register methods run immediately during Bind, so their cost is paid here rather
        // than deferred like the preload entries.
        LeanTweenWrap.Register(L);
        MyHttpClientWrap.Register(L);
        NativeCallWrap.Register(L);
        ConfigWrap.Register(L);
        RectTransformExWrap.Register(L);
        UIBaseWrap.Register(L);
        KaiGuanInterfaceWrap.Register(L);
        // UnityEngine stays open until the EndModule that follows the Canvas block. Camera,
        // Events, RectTransform, SceneManagement, EventSystems, UI, Playables, Timeline,
        // Application, AudioClip and Canvas are all opened as its children.
        L.BeginModule("UnityEngine");
        // Wrap class names mirror the module path: the UnityEngine_ prefix matches the open
        // UnityEngine module. Keep that match when adding a wrap.
        UnityEngine_ApplicationWrap.Register(L);
        UnityEngine_InputWrap.Register(L);
        UnityEngine_PhysicsWrap.Register(L);
        UnityEngine_ResourcesWrap.Register(L);
        UnityEngine_ScreenWrap.Register(L);
        UnityEngine_ScriptableObjectWrap.Register(L);
        // Camera holds only a function keyed by a delegate name; the Camera class itself is added
        // later as the preload entry UnityEngine.Camera. The same split applies to the AudioClip,
        // Canvas, RectTransform and InputField modules below.
        L.BeginModule("Camera");
        // The C# method name is the module path plus the Lua key, joined with underscores. For
        // example, path UnityEngine.Camera with key CameraCallback gives
        // UnityEngine_Camera_CameraCallback. Every RegFunction call in Bind follows this rule, so
        // a new key needs a method with the matching name.
        L.RegFunction("CameraCallback", UnityEngine_Camera_CameraCallback);
        L.EndModule();
        L.BeginModule("Events");
        UnityEngine_Events_UnityEvent_stringWrap.Register(L);
        L.RegFunction("UnityAction", UnityEngine_Events_UnityAction);
        // Keys for delegates with type arguments spell each argument's full name with underscores
        // in place of dots. The three SceneManagement variants here therefore get distinct keys:
        // Scene then LoadSceneMode, Scene alone, and Scene twice.
        L.RegFunction("UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode", UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
        L.RegFunction("UnityAction_UnityEngine_SceneManagement_Scene", UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
        L.RegFunction("UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene", UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
        L.RegFunction("UnityAction_string", UnityEngine_Events_UnityAction_string);
        L.RegFunction("UnityAction_UnityEngine_EventSystems_BaseEventData", UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData);
        L.RegFunction("UnityAction_UnityEngine_Collider", UnityEngine_Events_UnityAction_UnityEngine_Collider);
        L.EndModule();
        // Only the ReapplyDrivenProperties key lives here. UnityEngine.RectTransform and its
        // nested Axis and Edge arrive through preload entries further down.
        L.BeginModule("RectTransform");
        L.RegFunction("ReapplyDrivenProperties", UnityEngine_RectTransform_ReapplyDrivenProperties);
        L.EndModule();
        // SceneManager is registered eagerly through its wrap. Scene and LoadSceneMode, from the
        // same namespace, are preload entries instead.
        L.BeginModule("SceneManagement");
        UnityEngine_SceneManagement_SceneManagerWrap.Register(L);
        L.EndModule();
        // EventSystems stays open across its three child modules. It closes with the second of the
        // two back-to-back EndModule calls after the EventFunction keys; the first of those closes
        // ExecuteEvents.
        L.BeginModule("EventSystems");
        UnityEngine_EventSystems_ExecuteEventsWrap.Register(L);
        UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
        UnityEngine_EventSystems_EventTriggerWrap.Register(L);
        // An empty Begin/End pair registers nothing but the table itself. Each empty pair in Bind
        // matches the prefix of a later preload name: PointerEventData, PointerInputModule,
        // UI.Button, Playables, Timeline, Tasks, LuaKVData, Collections.Generic and
        // ReloadingParam. For example, this pair matches
        // UnityEngine.EventSystems.PointerEventData.FramePressState.
        L.BeginModule("PointerEventData");
        L.EndModule();
        L.BeginModule("PointerInputModule");
        L.EndModule();
        // This module reuses the name of the class that UnityEngine_EventSystems_ExecuteEventsWrap
        // registered above. It adds seventeen EventFunction keys, one per handler interface.
        L.BeginModule("ExecuteEvents");
        // Each key joins the EventFunction delegate name with one handler interface's full name. A
        // new handler interface needs its own line here and a C# method named by the path-plus-key
        // rule.
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IPointerEnterHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IPointerExitHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IPointerDownHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IPointerUpHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IPointerClickHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IBeginDragHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IDragHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IEndDragHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IDropHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IScrollHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_ISelectHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IDeselectHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_IMoveHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_ISubmitHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler);
        L.RegFunction("EventFunction_UnityEngine_EventSystems_ICancelHandler", UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler);
        L.EndModule();
        L.EndModule();
        // UI is a sibling of EventSystems under UnityEngine. Its five wraps register eagerly,
        // while concrete controls such as Button, Text, Image, Slider and InputField wait in the
        // preload list.
        L.BeginModule("UI");
        UnityEngine_UI_SelectableWrap.Register(L);
        UnityEngine_UI_MaskableGraphicWrap.Register(L);
        UnityEngine_UI_GraphicWrap.Register(L);
        UnityEngine_UI_HorizontalOrVerticalLayoutGroupWrap.Register(L);
        UnityEngine_UI_LayoutGroupWrap.Register(L);
        L.BeginModule("Button");
        L.EndModule();
        // OnValidateInput is this module's only key. InputField and its nested OnChangeEvent are
        // preload entries.
        L.BeginModule("InputField");
        L.RegFunction("OnValidateInput", UnityEngine_UI_InputField_OnValidateInput);
        L.EndModule();
        L.EndModule();
        // Playables and Timeline open and close empty. Every type under them, such as
        // PlayableDirector and BasicPlayableBehaviour, appears only in the preload list.
        L.BeginModule("Playables");
        L.EndModule();
        L.BeginModule("Timeline");
        L.EndModule();
        // The module name matches the class that UnityEngine_ApplicationWrap registered earlier.
        // The three callback delegate keys are added under that name.
        L.BeginModule("Application");
        L.RegFunction("LowMemoryCallback", UnityEngine_Application_LowMemoryCallback);
        L.RegFunction("AdvertisingIdentifierCallback", UnityEngine_Application_AdvertisingIdentifierCallback);
        L.RegFunction("LogCallback", UnityEngine_Application_LogCallback);
        L.EndModule();
        // AudioClip gets its two PCM callback keys here. The AudioClip class itself is a preload
        // entry.
        L.BeginModule("AudioClip");
        L.RegFunction("PCMReaderCallback", UnityEngine_AudioClip_PCMReaderCallback);
        L.RegFunction("PCMSetPositionCallback", UnityEngine_AudioClip_PCMSetPositionCallback);
        L.EndModule();
        L.BeginModule("Canvas");
        L.RegFunction("WillRenderCanvases", UnityEngine_Canvas_WillRenderCanvases);
        L.EndModule();
        // Closes UnityEngine. Modules opened after this point sit directly under the global table
        // again.
        L.EndModule();
        // Cinemachine holds only delegate keys for two camera classes. CinemachineBrain,
        // CinemachineVirtualCameraBase and CinemachineVirtualCamera are themselves preload
        // entries.
        L.BeginModule("Cinemachine");
        L.BeginModule("CinemachineVirtualCameraBase");
        L.RegFunction("OnPostPipelineStageDelegate", Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate);
        L.EndModule();
        L.BeginModule("CinemachineVirtualCamera");
        L.RegFunction("CreatePipelineDelegate", Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate);
        L.RegFunction("DestroyPipelineDelegate", Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate);
        L.EndModule();
        L.EndModule();
        L.BeginModule("BehaviorDesigner");
        L.BeginModule("Runtime");
        // The four shared-variable wraps differ only in their suffix: string, int, Transform, and
        // a List of Transform. The last suffix spells its argument's full generic name with
        // underscores.
        BehaviorDesigner_Runtime_SharedVariable_stringWrap.Register(L);
        BehaviorDesigner_Runtime_SharedVariable_intWrap.Register(L);
        BehaviorDesigner_Runtime_SharedVariable_UnityEngine_TransformWrap.Register(L);
        BehaviorDesigner_Runtime_SharedVariable_System_Collections_Generic_List_UnityEngine_TransformWrap.Register(L);
        // Tasks stays empty for the preloaded Tasks types. Behavior gets one key, and the next two
        // EndModule calls close Runtime and then BehaviorDesigner.
        L.BeginModule("Tasks");
        L.EndModule();
        L.BeginModule("Behavior");
        L.RegFunction("BehaviorHandler", BehaviorDesigner_Runtime_Behavior_BehaviorHandler);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        // LuaKVData is opened empty at global level. The preload list later adds both LuaKVData
        // and its nested KVPair.
        L.BeginModule("LuaKVData");
        L.EndModule();
        // Five LuaFramework wraps register eagerly. The PanelManager child module holds only the
        // CreateHandler key, while the class is preloaded as LuaFramework.PanelManager.
        L.BeginModule("LuaFramework");
        LuaFramework_AppConstWrap.Register(L);
        LuaFramework_LuaHelperWrap.Register(L);
        LuaFramework_ViewWrap.Register(L);
        LuaFramework_BaseWrap.Register(L);
        LuaFramework_ManagerWrap.Register(L);
        L.BeginModule("PanelManager");
        L.RegFunction("CreateHandler", LuaFramework_PanelManager_CreateHandler);
        L.EndModule();
        L.EndModule();
        // System holds keys for Action with fixed argument lists. Each key is Action followed by
        // its argument type names joined with underscores, so two float arguments give
        // Action_float_float. The plain Action key has no suffix.
        L.BeginModule("System");
        L.RegFunction("Action", System_Action);
        L.RegFunction("Action_UnityEngine_AsyncOperation", System_Action_UnityEngine_AsyncOperation);
        L.RegFunction("Action_object", System_Action_object);
        L.RegFunction("Action_float", System_Action_float);
        L.RegFunction("Action_float_float", System_Action_float_float);
        L.RegFunction("Action_UnityEngine_Color", System_Action_UnityEngine_Color);
        L.RegFunction("Action_UnityEngine_Color_object", System_Action_UnityEngine_Color_object);
        L.RegFunction("Action_UnityEngine_Vector2", System_Action_UnityEngine_Vector2);
        L.RegFunction("Action_UnityEngine_Vector3", System_Action_UnityEngine_Vector3);
        L.RegFunction("Action_float_object", System_Action_float_object);
        L.RegFunction("Action_LTEvent", System_Action_LTEvent);
        L.RegFunction("Action_UnityEngine_Vector3_object", System_Action_UnityEngine_Vector3_object);
        L.RegFunction("Action_UnityEngine_Objects", System_Action_UnityEngine_Objects);
        L.RegFunction("Action_string_string", System_Action_string_string);
        // Collections and Generic open and close empty inside System. The three back-to-back
        // EndModule calls close Generic, Collections and System, in that order.
        L.BeginModule("Collections");
        L.BeginModule("Generic");
        L.EndModule();
        L.EndModule();
        L.EndModule();
        // ReloadingParam is opened empty at global level. Its nested TransformInfo and
        // MaterialInfo are preloaded under that dotted name.
        L.BeginModule("ReloadingParam");
        L.EndModule();
        // From here to the closing EndModule, each module is a global-level class name that holds
        // only delegate keys. LTDescr, EventInterface, MyBehaviorTree, UILoadScene and
        // CountDownScript each also have their own preload entry.
        L.BeginModule("LTDescr");
        L.RegFunction("EaseTypeDelegate", LTDescr_EaseTypeDelegate);
        L.RegFunction("ActionMethodDelegate", LTDescr_ActionMethodDelegate);
        L.EndModule();
        L.BeginModule("EventInterface");
        L.RegFunction("EventHandler", EventInterface_EventHandler);
        L.EndModule();
        L.BeginModule("MyBehaviorTree");
        L.RegFunction("BTreeEndHandler", MyBehaviorTree_BTreeEndHandler);
        L.RegFunction("BTreeStartHandler", MyBehaviorTree_BTreeStartHandler);
        L.EndModule();
        L.BeginModule("UILoadScene");
        L.RegFunction("LoadSuccessHandler", UILoadScene_LoadSuccessHandler);
        L.EndModule();
        L.BeginModule("CountDownScript");
        L.RegFunction("CountDownAchieveHandler", CountDownScript_CountDownAchieveHandler);
        L.EndModule();
        // Closes the global table opened with BeginModule(null), so the preload list below runs
        // outside any module.
        L.EndModule();
        // Each AddPreLoad takes the Lua-visible name, the loader method and the Type. The loader's
        // name is LuaOpen_ plus that name with dots turned into underscores; for the generic
        // entry, its angle brackets and comma are turned into underscores too.
        L.BeginPreLoad();
        // No Register call runs for these types during Bind. There are 183 entries between
        // BeginPreLoad and EndPreLoad.
        L.AddPreLoad("UnityEngine.Animator", LuaOpen_UnityEngine_Animator, typeof(UnityEngine.Animator));
        L.AddPreLoad("UnityEngine.AnimatorStateInfo", LuaOpen_UnityEngine_AnimatorStateInfo, typeof(UnityEngine.AnimatorStateInfo));
        L.AddPreLoad("UnityEngine.AnimatorTransitionInfo", LuaOpen_UnityEngine_AnimatorTransitionInfo, typeof(UnityEngine.AnimatorTransitionInfo));
        L.AddPreLoad("UnityEngine.SystemInfo", LuaOpen_UnityEngine_SystemInfo, typeof(UnityEngine.SystemInfo));
        L.AddPreLoad("UnityEngine.SystemLanguage", LuaOpen_UnityEngine_SystemLanguage, typeof(UnityEngine.SystemLanguage));
        L.AddPreLoad("UnityEngine.Component", LuaOpen_UnityEngine_Component, typeof(UnityEngine.Component));
        L.AddPreLoad("UnityEngine.Behaviour", LuaOpen_UnityEngine_Behaviour, typeof(UnityEngine.Behaviour));
        L.AddPreLoad("UnityEngine.MonoBehaviour", LuaOpen_UnityEngine_MonoBehaviour, typeof(UnityEngine.MonoBehaviour));
        L.AddPreLoad("UnityEngine.AssetBundle", LuaOpen_UnityEngine_AssetBundle, typeof(UnityEngine.AssetBundle));
        L.AddPreLoad("UnityEngine.AsyncOperation", LuaOpen_UnityEngine_AsyncOperation, typeof(UnityEngine.AsyncOperation));
        L.AddPreLoad("UnityEngine.AudioClip", LuaOpen_UnityEngine_AudioClip, typeof(UnityEngine.AudioClip));
        L.AddPreLoad("UnityEngine.AudioSource", LuaOpen_UnityEngine_AudioSource, typeof(UnityEngine.AudioSource));
        L.AddPreLoad("UnityEngine.Camera", LuaOpen_UnityEngine_Camera, typeof(UnityEngine.Camera));
        // Nested types use the outer class as one more path step:
        // UnityEngine.Camera.StereoscopicEye sits under UnityEngine.Camera. typeof names the
        // nested type with the same dotted C# syntax.
        L.AddPreLoad("UnityEngine.Camera.StereoscopicEye", LuaOpen_UnityEngine_Camera_StereoscopicEye, typeof(UnityEngine.Camera.StereoscopicEye));
        L.AddPreLoad("UnityEngine.CameraClearFlags", LuaOpen_UnityEngine_CameraClearFlags, typeof(UnityEngine.CameraClearFlags));
        L.AddPreLoad("UnityEngine.CameraType", LuaOpen_UnityEngine_CameraType, typeof(UnityEngine.CameraType));
        L.AddPreLoad("UnityEngine.Canvas", LuaOpen_UnityEngine_Canvas, typeof(UnityEngine.Canvas));
        L.AddPreLoad("UnityEngine.CanvasGroup", LuaOpen_UnityEngine_CanvasGroup, typeof(UnityEngine.CanvasGroup));
        L.AddPreLoad("UnityEngine.CanvasRenderer", LuaOpen_UnityEngine_CanvasRenderer, typeof(UnityEngine.CanvasRenderer));
        L.AddPreLoad("UnityEngine.Event", LuaOpen_UnityEngine_Event, typeof(UnityEngine.Event));
        // UnityEvent and UnityEventBase are preloaded here, while the UnityEvent wrap with a
        // string type argument was registered eagerly in the Events module. The generic and
        // non-generic forms are separate types with separate entries.
        L.AddPreLoad("UnityEngine.Events.UnityEvent", LuaOpen_UnityEngine_Events_UnityEvent, typeof(UnityEngine.Events.UnityEvent));
        L.AddPreLoad("UnityEngine.Events.UnityEventBase", LuaOpen_UnityEngine_Events_UnityEventBase, typeof(UnityEngine.Events.UnityEventBase));
        L.AddPreLoad("UnityEngine.Transform", LuaOpen_UnityEngine_Transform, typeof(UnityEngine.Transform));
        L.AddPreLoad("UnityEngine.GameObject", LuaOpen_UnityEngine_GameObject, typeof(UnityEngine.GameObject));
        L.AddPreLoad("UnityEngine.RectTransform", LuaOpen_UnityEngine_RectTransform, typeof(UnityEngine.RectTransform));
        L.AddPreLoad("UnityEngine.RectTransform.Axis", LuaOpen_UnityEngine_RectTransform_Axis, typeof(UnityEngine.RectTransform.Axis));
        L.AddPreLoad("UnityEngine.RectTransform.Edge", LuaOpen_UnityEngine_RectTransform_Edge, typeof(UnityEngine.RectTransform.Edge));
        L.AddPreLoad("UnityEngine.RectTransformUtility", LuaOpen_UnityEngine_RectTransformUtility, typeof(UnityEngine.RectTransformUtility));
        L.AddPreLoad("UnityEngine.KeyCode", LuaOpen_UnityEngine_KeyCode, typeof(UnityEngine.KeyCode));
        L.AddPreLoad("UnityEngine.Material", LuaOpen_UnityEngine_Material, typeof(UnityEngine.Material));
        L.AddPreLoad("UnityEngine.Mesh", LuaOpen_UnityEngine_Mesh, typeof(UnityEngine.Mesh));
        L.AddPreLoad("UnityEngine.MeshRenderer", LuaOpen_UnityEngine_MeshRenderer, typeof(UnityEngine.MeshRenderer));
        L.AddPreLoad("UnityEngine.SkinnedMeshRenderer", LuaOpen_UnityEngine_SkinnedMeshRenderer, typeof(UnityEngine.SkinnedMeshRenderer));
        L.AddPreLoad("UnityEngine.ParticleSystem", LuaOpen_UnityEngine_ParticleSystem, typeof(UnityEngine.ParticleSystem));
        L.AddPreLoad("UnityEngine.Collider", LuaOpen_UnityEngine_Collider, typeof(UnityEngine.Collider));
        L.AddPreLoad("UnityEngine.BoxCollider", LuaOpen_UnityEngine_BoxCollider, typeof(UnityEngine.BoxCollider));
        L.AddPreLoad("UnityEngine.MeshCollider", LuaOpen_UnityEngine_MeshCollider, typeof(UnityEngine.MeshCollider));
        L.AddPreLoad("UnityEngine.SphereCollider", LuaOpen_UnityEngine_SphereCollider, typeof(UnityEngine.SphereCollider));
        L.AddPreLoad("UnityEngine.PlayerPrefs", LuaOpen_UnityEngine_PlayerPrefs, typeof(UnityEngine.PlayerPrefs));
        L.AddPreLoad("UnityEngine.Rect", LuaOpen_UnityEngine_Rect, typeof(UnityEngine.Rect));
        L.AddPreLoad("UnityEngine.RectOffset", LuaOpen_UnityEngine_RectOffset, typeof(UnityEngine.RectOffset));
        L.AddPreLoad("UnityEngine.Renderer", LuaOpen_UnityEngine_Renderer, typeof(UnityEngine.Renderer));
        L.AddPreLoad("UnityEngine.RenderTexture", LuaOpen_UnityEngine_RenderTexture, typeof(UnityEngine.RenderTexture));
        L.AddPreLoad("UnityEngine.Graphics", LuaOpen_UnityEngine_Graphics, typeof(UnityEngine.Graphics));
        L.AddPreLoad("UnityEngine.TextAsset", LuaOpen_UnityEngine_TextAsset, typeof(UnityEngine.TextAsset));
        L.AddPreLoad("UnityEngine.Sprite", LuaOpen_UnityEngine_Sprite, typeof(UnityEngine.Sprite));
        L.AddPreLoad("UnityEngine.SpriteRenderer", LuaOpen_UnityEngine_SpriteRenderer, typeof(UnityEngine.SpriteRenderer));
        L.AddPreLoad("UnityEngine.Texture", LuaOpen_UnityEngine_Texture, typeof(UnityEngine.Texture));
        L.AddPreLoad("UnityEngine.Texture2D", LuaOpen_UnityEngine_Texture2D, typeof(UnityEngine.Texture2D));
        L.AddPreLoad("UnityEngine.RuntimePlatform", LuaOpen_UnityEngine_RuntimePlatform, typeof(UnityEngine.RuntimePlatform));
        // Scene and LoadSceneMode are the same types spelled out in the SceneManagement-based
        // UnityAction keys of the Events module.
        L.AddPreLoad("UnityEngine.SceneManagement.LoadSceneMode", LuaOpen_UnityEngine_SceneManagement_LoadSceneMode, typeof(UnityEngine.SceneManagement.LoadSceneMode));
        L.AddPreLoad("UnityEngine.SceneManagement.Scene", LuaOpen_UnityEngine_SceneManagement_Scene, typeof(UnityEngine.SceneManagement.Scene));
        L.AddPreLoad("UnityEngine.ScreenOrientation", LuaOpen_UnityEngine_ScreenOrientation, typeof(UnityEngine.ScreenOrientation));
        L.AddPreLoad("UnityEngine.Shader", LuaOpen_UnityEngine_Shader, typeof(UnityEngine.Shader));
        L.AddPreLoad("UnityEngine.SortingLayer", LuaOpen_UnityEngine_SortingLayer, typeof(UnityEngine.SortingLayer));
        L.AddPreLoad("UnityEngine.RenderMode", LuaOpen_UnityEngine_RenderMode, typeof(UnityEngine.RenderMode));
        L.AddPreLoad("UnityEngine.Debug", LuaOpen_UnityEngine_Debug, typeof(UnityEngine.Debug));
        L.AddPreLoad("UnityEngine.EventSystems.AbstractEventData", LuaOpen_UnityEngine_EventSystems_AbstractEventData, typeof(UnityEngine.EventSystems.AbstractEventData));
        L.AddPreLoad("UnityEngine.EventSystems.AxisEventData", LuaOpen_UnityEngine_EventSystems_AxisEventData, typeof(UnityEngine.EventSystems.AxisEventData));
        L.AddPreLoad("UnityEngine.EventSystems.BaseEventData", LuaOpen_UnityEngine_EventSystems_BaseEventData, typeof(UnityEngine.EventSystems.BaseEventData));
        L.AddPreLoad("UnityEngine.EventSystems.BaseInputModule", LuaOpen_UnityEngine_EventSystems_BaseInputModule, typeof(UnityEngine.EventSystems.BaseInputModule));
        L.AddPreLoad("UnityEngine.EventSystems.BaseRaycaster", LuaOpen_UnityEngine_EventSystems_BaseRaycaster, typeof(UnityEngine.EventSystems.BaseRaycaster));
        L.AddPreLoad("UnityEngine.EventSystems.EventHandle", LuaOpen_UnityEngine_EventSystems_EventHandle, typeof(UnityEngine.EventSystems.EventHandle));
        L.AddPreLoad("UnityEngine.EventSystems.EventSystem", LuaOpen_UnityEngine_EventSystems_EventSystem, typeof(UnityEngine.EventSystems.EventSystem));
        L.AddPreLoad("UnityEngine.EventSystems.EventTriggerType", LuaOpen_UnityEngine_EventSystems_EventTriggerType, typeof(UnityEngine.EventSystems.EventTriggerType));
        L.AddPreLoad("UnityEngine.EventSystems.MoveDirection", LuaOpen_UnityEngine_EventSystems_MoveDirection, typeof(UnityEngine.EventSystems.MoveDirection));
        L.AddPreLoad("UnityEngine.EventSystems.Physics2DRaycaster", LuaOpen_UnityEngine_EventSystems_Physics2DRaycaster, typeof(UnityEngine.EventSystems.Physics2DRaycaster));
        L.AddPreLoad("UnityEngine.EventSystems.PhysicsRaycaster", LuaOpen_UnityEngine_EventSystems_PhysicsRaycaster, typeof(UnityEngine.EventSystems.PhysicsRaycaster));
        L.AddPreLoad("UnityEngine.EventSystems.PointerEventData", LuaOpen_UnityEngine_EventSystems_PointerEventData, typeof(UnityEngine.EventSystems.PointerEventData));
        // FramePressState and InputButton are nested in PointerEventData, which is why an empty
        // PointerEventData module was opened under EventSystems.
        L.AddPreLoad("UnityEngine.EventSystems.PointerEventData.FramePressState", LuaOpen_UnityEngine_EventSystems_PointerEventData_FramePressState, typeof(UnityEngine.EventSystems.PointerEventData.FramePressState));
        L.AddPreLoad("UnityEngine.EventSystems.PointerEventData.InputButton", LuaOpen_UnityEngine_EventSystems_PointerEventData_InputButton, typeof(UnityEngine.EventSystems.PointerEventData.InputButton));
        L.AddPreLoad("UnityEngine.EventSystems.PointerInputModule", LuaOpen_UnityEngine_EventSystems_PointerInputModule, typeof(UnityEngine.EventSystems.PointerInputModule));
        L.AddPreLoad("UnityEngine.EventSystems.PointerInputModule.MouseButtonEventData", LuaOpen_UnityEngine_EventSystems_PointerInputModule_MouseButtonEventData, typeof(UnityEngine.EventSystems.PointerInputModule.MouseButtonEventData));
        L.AddPreLoad("UnityEngine.EventSystems.RaycastResult", LuaOpen_UnityEngine_EventSystems_RaycastResult, typeof(UnityEngine.EventSystems.RaycastResult));
        L.AddPreLoad("UnityEngine.EventSystems.StandaloneInputModule", LuaOpen_UnityEngine_EventSystems_StandaloneInputModule, typeof(UnityEngine.EventSystems.StandaloneInputModule));
        L.AddPreLoad("UnityEngine.UI.GraphicRaycaster", LuaOpen_UnityEngine_UI_GraphicRaycaster, typeof(UnityEngine.UI.GraphicRaycaster));
        L.AddPreLoad("UnityEngine.UI.Button", LuaOpen_UnityEngine_UI_Button, typeof(UnityEngine.UI.Button));
        L.AddPreLoad("UnityEngine.UI.Button.ButtonClickedEvent", LuaOpen_UnityEngine_UI_Button_ButtonClickedEvent, typeof(UnityEngine.UI.Button.ButtonClickedEvent));
        L.AddPreLoad("UnityEngine.UI.Text", LuaOpen_UnityEngine_UI_Text, typeof(UnityEngine.UI.Text));
        L.AddPreLoad("UnityEngine.UI.Image", LuaOpen_UnityEngine_UI_Image, typeof(UnityEngine.UI.Image));
        L.AddPreLoad("UnityEngine.UI.ScrollRect", LuaOpen_UnityEngine_UI_ScrollRect, typeof(UnityEngine.UI.ScrollRect));
        L.AddPreLoad("UnityEngine.UI.Scrollbar", LuaOpen_UnityEngine_UI_Scrollbar, typeof(UnityEngine.UI.Scrollbar));
        L.AddPreLoad("UnityEngine.UI.HorizontalLayoutGroup", LuaOpen_UnityEngine_UI_HorizontalLayoutGroup, typeof(UnityEngine.UI.HorizontalLayoutGroup));
        L.AddPreLoad("UnityEngine.UI.InputField", LuaOpen_UnityEngine_UI_InputField, typeof(UnityEngine.UI.InputField));
        L.AddPreLoad("UnityEngine.UI.InputField.OnChangeEvent", LuaOpen_UnityEngine_UI_InputField_OnChangeEvent, typeof(UnityEngine.UI.InputField.OnChangeEvent));
        L.AddPreLoad("UnityEngine.UI.Slider", LuaOpen_UnityEngine_UI_Slider, typeof(UnityEngine.UI.Slider));
        L.AddPreLoad("UnityEngine.UI.GridLayoutGroup", LuaOpen_UnityEngine_UI_GridLayoutGroup, typeof(UnityEngine.UI.GridLayoutGroup));
        L.AddPreLoad("UnityEngine.UI.RawImage", LuaOpen_UnityEngine_UI_RawImage, typeof(UnityEngine.UI.RawImage));
        L.AddPreLoad("UnityEngine.WWW", LuaOpen_UnityEngine_WWW, typeof(UnityEngine.WWW));
        // These Playables entries and the Timeline entry below carry the prefixes of the two empty
        // modules opened under UnityEngine.
        L.AddPreLoad("UnityEngine.Playables.FrameData", LuaOpen_UnityEngine_Playables_FrameData, typeof(UnityEngine.Playables.FrameData));
        L.AddPreLoad("UnityEngine.Playables.Playable", LuaOpen_UnityEngine_Playables_Playable, typeof(UnityEngine.Playables.Playable));
        L.AddPreLoad("UnityEngine.Playables.PlayState", LuaOpen_UnityEngine_Playables_PlayState, typeof(UnityEngine.Playables.PlayState));
        L.AddPreLoad("UnityEngine.Playables.DirectorWrapMode", LuaOpen_UnityEngine_Playables_DirectorWrapMode, typeof(UnityEngine.Playables.DirectorWrapMode));
        L.AddPreLoad("UnityEngine.Playables.PlayableDirector", LuaOpen_UnityEngine_Playables_PlayableDirector, typeof(UnityEngine.Playables.PlayableDirector));
        L.AddPreLoad("UnityEngine.Timeline.BasicPlayableBehaviour", LuaOpen_UnityEngine_Timeline_BasicPlayableBehaviour, typeof(UnityEngine.Timeline.BasicPlayableBehaviour));
        L.AddPreLoad("Cinemachine.CinemachineBrain", LuaOpen_Cinemachine_CinemachineBrain, typeof(Cinemachine.CinemachineBrain));
        L.AddPreLoad("Cinemachine.CinemachineVirtualCameraBase", LuaOpen_Cinemachine_CinemachineVirtualCameraBase, typeof(Cinemachine.CinemachineVirtualCameraBase));
        L.AddPreLoad("Cinemachine.CinemachineVirtualCamera", LuaOpen_Cinemachine_CinemachineVirtualCamera, typeof(Cinemachine.CinemachineVirtualCamera));
        L.AddPreLoad("TalkingDataGA", LuaOpen_TalkingDataGA, typeof(TalkingDataGA));
        L.AddPreLoad("Gender", LuaOpen_Gender, typeof(Gender));
        L.AddPreLoad("AccountType", LuaOpen_AccountType, typeof(AccountType));
        L.AddPreLoad("TDGAAccount", LuaOpen_TDGAAccount, typeof(TDGAAccount));
        L.AddPreLoad("TDGAItem", LuaOpen_TDGAItem, typeof(TDGAItem));
        L.AddPreLoad("TDGAMission", LuaOpen_TDGAMission, typeof(TDGAMission));
        L.AddPreLoad("TDGAVirtualCurrency", LuaOpen_TDGAVirtualCurrency, typeof(TDGAVirtualCurrency));
        L.AddPreLoad("LTDescr", LuaOpen_LTDescr, typeof(LTDescr));
        L.AddPreLoad("LeanTweenType", LuaOpen_LeanTweenType, typeof(LeanTweenType));
        L.AddPreLoad("StoreKitProduct", LuaOpen_StoreKitProduct, typeof(StoreKitProduct));
        L.AddPreLoad("EasyStoreKitCom", LuaOpen_EasyStoreKitCom, typeof(EasyStoreKitCom));
        // The Tasks entries use the empty Tasks module's prefix. SharedString, SharedInt,
        // SharedTransform and SharedTransformList are separate entries from the four generic
        // SharedVariable wraps registered eagerly under Runtime.
        L.AddPreLoad("BehaviorDesigner.Runtime.Tasks.TaskStatus", LuaOpen_BehaviorDesigner_Runtime_Tasks_TaskStatus, typeof(BehaviorDesigner.Runtime.Tasks.TaskStatus));
        L.AddPreLoad("BehaviorDesigner.Runtime.Tasks.Action", LuaOpen_BehaviorDesigner_Runtime_Tasks_Action, typeof(BehaviorDesigner.Runtime.Tasks.Action));
        L.AddPreLoad("BehaviorDesigner.Runtime.Tasks.Task", LuaOpen_BehaviorDesigner_Runtime_Tasks_Task, typeof(BehaviorDesigner.Runtime.Tasks.Task));
        L.AddPreLoad("BehaviorDesigner.Runtime.Behavior", LuaOpen_BehaviorDesigner_Runtime_Behavior, typeof(BehaviorDesigner.Runtime.Behavior));
        L.AddPreLoad("BehaviorDesigner.Runtime.BehaviorTree", LuaOpen_BehaviorDesigner_Runtime_BehaviorTree, typeof(BehaviorDesigner.Runtime.BehaviorTree));
        L.AddPreLoad("BehaviorDesigner.Runtime.SharedVariable", LuaOpen_BehaviorDesigner_Runtime_SharedVariable, typeof(BehaviorDesigner.Runtime.SharedVariable));
        L.AddPreLoad("BehaviorDesigner.Runtime.SharedString", LuaOpen_BehaviorDesigner_Runtime_SharedString, typeof(BehaviorDesigner.Runtime.SharedString));
        L.AddPreLoad("BehaviorDesigner.Runtime.SharedInt", LuaOpen_BehaviorDesigner_Runtime_SharedInt, typeof(BehaviorDesigner.Runtime.SharedInt));
        L.AddPreLoad("BehaviorDesigner.Runtime.SharedTransform", LuaOpen_BehaviorDesigner_Runtime_SharedTransform, typeof(BehaviorDesigner.Runtime.SharedTransform));
        L.AddPreLoad("BehaviorDesigner.Runtime.SharedTransformList", LuaOpen_BehaviorDesigner_Runtime_SharedTransformList, typeof(BehaviorDesigner.Runtime.SharedTransformList));
        L.AddPreLoad("LuaXxxAction", LuaOpen_LuaXxxAction, typeof(LuaXxxAction));
        // The nested KVPair and its outer LuaKVData are separate entries, each with its own
        // loader.
        L.AddPreLoad("LuaKVData.KVPair", LuaOpen_LuaKVData_KVPair, typeof(LuaKVData.KVPair));
        L.AddPreLoad("LuaKVData", LuaOpen_LuaKVData, typeof(LuaKVData));
        L.AddPreLoad("LuaClickActionData", LuaOpen_LuaClickActionData, typeof(LuaClickActionData));
        L.AddPreLoad("LuaCutCameraActionData", LuaOpen_LuaCutCameraActionData, typeof(LuaCutCameraActionData));
        L.AddPreLoad("LuaDragActionData", LuaOpen_LuaDragActionData, typeof(LuaDragActionData));
        // These entries add to the five LuaFramework wraps registered eagerly. PanelManager
        // appears both here and as the module holding its CreateHandler key.
        L.AddPreLoad("LuaFramework.Util", LuaOpen_LuaFramework_Util, typeof(LuaFramework.Util));
        L.AddPreLoad("LuaFramework.ByteBuffer", LuaOpen_LuaFramework_ByteBuffer, typeof(LuaFramework.ByteBuffer));
        L.AddPreLoad("LuaFramework.LuaBehaviour", LuaOpen_LuaFramework_LuaBehaviour, typeof(LuaFramework.LuaBehaviour));
        L.AddPreLoad("LuaFramework.GameManager", LuaOpen_LuaFramework_GameManager, typeof(LuaFramework.GameManager));
        L.AddPreLoad("LuaFramework.LuaManager", LuaOpen_LuaFramework_LuaManager, typeof(LuaFramework.LuaManager));
        L.AddPreLoad("LuaFramework.PanelManager", LuaOpen_LuaFramework_PanelManager, typeof(LuaFramework.PanelManager));
        L.AddPreLoad("LuaFramework.SoundManager", LuaOpen_LuaFramework_SoundManager, typeof(LuaFramework.SoundManager));
        L.AddPreLoad("LuaFramework.NetworkManager", LuaOpen_LuaFramework_NetworkManager, typeof(LuaFramework.NetworkManager));
        L.AddPreLoad("LuaFramework.ResourceManager", LuaOpen_LuaFramework_ResourceManager, typeof(LuaFramework.ResourceManager));
        L.AddPreLoad("ExtractView", LuaOpen_ExtractView, typeof(ExtractView));
        L.AddPreLoad("UpdateView", LuaOpen_UpdateView, typeof(UpdateView));
        L.AddPreLoad("EventInterface", LuaOpen_EventInterface, typeof(EventInterface));
        L.AddPreLoad("MyEventTrigger", LuaOpen_MyEventTrigger, typeof(MyEventTrigger));
        L.AddPreLoad("MyPhysicsTrigger", LuaOpen_MyPhysicsTrigger, typeof(MyPhysicsTrigger));
        L.AddPreLoad("TranMultiInfo", LuaOpen_TranMultiInfo, typeof(TranMultiInfo));
        L.AddPreLoad("PathInfo", LuaOpen_PathInfo, typeof(PathInfo));
        L.AddPreLoad("ImageEffectBase", LuaOpen_ImageEffectBase, typeof(ImageEffectBase));
        L.AddPreLoad("LuaImageEffect", LuaOpen_LuaImageEffect, typeof(LuaImageEffect));
        L.AddPreLoad("LuaParam", LuaOpen_LuaParam, typeof(LuaParam));
        L.AddPreLoad("TalkingData", LuaOpen_TalkingData, typeof(TalkingData));
        L.AddPreLoad("NativeCallbackCom", LuaOpen_NativeCallbackCom, typeof(NativeCallbackCom));
        L.AddPreLoad("WeiXinCom", LuaOpen_WeiXinCom, typeof(WeiXinCom));
        L.AddPreLoad("UniWebViewCom", LuaOpen_UniWebViewCom, typeof(UniWebViewCom));
        // This name keeps C# generic spelling, with no space after the comma, and must be matched
        // as that exact text. Its loader name replaces the brackets and comma with underscores.
        L.AddPreLoad("System.Collections.Generic.Dictionary<string,object>", LuaOpen_System_Collections_Generic_Dictionary_string_object, typeof(System.Collections.Generic.Dictionary<string, object>));
        L.AddPreLoad("ReloadingParam", LuaOpen_ReloadingParam, typeof(ReloadingParam));
        // TransformInfo and MaterialInfo are nested in ReloadingParam. Each has its own entry
        // under the dotted outer name.
        L.AddPreLoad("ReloadingParam.TransformInfo", LuaOpen_ReloadingParam_TransformInfo, typeof(ReloadingParam.TransformInfo));
        L.AddPreLoad("ReloadingParam.MaterialInfo", LuaOpen_ReloadingParam_MaterialInfo, typeof(ReloadingParam.MaterialInfo));
        L.AddPreLoad("MyBehaviorTree", LuaOpen_MyBehaviorTree, typeof(MyBehaviorTree));
        L.AddPreLoad("XxxTaskCreate", LuaOpen_XxxTaskCreate, typeof(XxxTaskCreate));
        L.AddPreLoad("UIStarsAddTip", LuaOpen_UIStarsAddTip, typeof(UIStarsAddTip));
        L.AddPreLoad("UIPhotoCenter", LuaOpen_UIPhotoCenter, typeof(UIPhotoCenter));
        L.AddPreLoad("HomeSceneCamera", LuaOpen_HomeSceneCamera, typeof(HomeSceneCamera));
        L.AddPreLoad("UILock", LuaOpen_UILock, typeof(UILock));
        L.AddPreLoad("UIBackKeTing", LuaOpen_UIBackKeTing, typeof(UIBackKeTing));
        L.AddPreLoad("HomeFangMenInterface", LuaOpen_HomeFangMenInterface, typeof(HomeFangMenInterface));
        L.AddPreLoad("CiWoYiGuiInterface", LuaOpen_CiWoYiGuiInterface, typeof(CiWoYiGuiInterface));
        L.AddPreLoad("UITask2", LuaOpen_UITask2, typeof(UITask2));
        L.AddPreLoad("KeTingYinXiangInterface", LuaOpen_KeTingYinXiangInterface, typeof(KeTingYinXiangInterface));
        L.AddPreLoad("YuShiShuiLongTouInterface", LuaOpen_YuShiShuiLongTouInterface, typeof(YuShiShuiLongTouInterface));
        L.AddPreLoad("YuShiYuGangInterface", LuaOpen_YuShiYuGangInterface, typeof(YuShiYuGangInterface));
        L.AddPreLoad("UIStars02", LuaOpen_UIStars02, typeof(UIStars02));
        L.AddPreLoad("HollowOutMask", LuaOpen_HollowOutMask, typeof(HollowOutMask));
        L.AddPreLoad("CharacterInterface", LuaOpen_CharacterInterface, typeof(CharacterInterface));
        L.AddPreLoad("UIParentCenter", LuaOpen_UIParentCenter, typeof(UIParentCenter));
        L.AddPreLoad("iTween", LuaOpen_iTween, typeof(iTween));
        L.AddPreLoad("DataToLua", LuaOpen_DataToLua, typeof(DataToLua));
        L.AddPreLoad("ModelTo2DMgr", LuaOpen_ModelTo2DMgr, typeof(ModelTo2DMgr));
        L.AddPreLoad("JigsawPuzzle", LuaOpen_JigsawPuzzle, typeof(JigsawPuzzle));
        L.AddPreLoad("UILoadScene", LuaOpen_UILoadScene, typeof(UILoadScene));
        L.AddPreLoad("SwipeStain", LuaOpen_SwipeStain, typeof(SwipeStain));
        L.AddPreLoad("CountDownScript", LuaOpen_CountDownScript, typeof(CountDownScript));
        L.AddPreLoad("KeTingScenes", LuaOpen_KeTingScenes, typeof(KeTingScenes));
        L.AddPreLoad("TimeManagement", LuaOpen_TimeManagement, typeof(TimeManagement));
        L.AddPreLoad("JPushCom", LuaOpen_JPushCom, typeof(JPushCom));
        L.AddPreLoad("OneWayCom", LuaOpen_OneWayCom, typeof(OneWayCom));
        L.AddPreLoad("AsyncImageDownload", LuaOpen_AsyncImageDownload, typeof(AsyncImageDownload));
        L.AddPreLoad("PackageUtils", LuaOpen_PackageUtils, typeof(PackageUtils));
        L.AddPreLoad("CSJSDK", LuaOpen_CSJSDK, typeof(CSJSDK));
        // Closes the bracket opened by BeginPreLoad; new AddPreLoad entries belong above this
        // call.
        L.EndPreLoad();
        // Logs elapsed seconds in the {0} slot. For example, a start of 3.200 and an end of 3.245
        // log 0.045. The figure covers both the module walk and the preload list.
        LuaInterface.Debugger.Log("Register lua type cost time: {0}", UnityEngine.Time.realtimeSinceStartup - startTime);
    }
}
