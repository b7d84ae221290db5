/*
 * Fills four registries that pair delegate types with methods on factory, and it does all of this
 * inside one method, Register. The shared dict is cleared and then given one DelegateCreate entry
 * per delegate Type. After that, three generic static classes get their per-type hooks:
 * DelegateTraits<T>.Init, TypeTraits<T>.Init with a Check_ method, and StackTraits<T>.Push with a
 * Push_ method. Each of the 59 delegate types appears once in each of the four blocks, in the same
 * order, so the four sequences line up entry by entry. Register must run before any of these
 * registries are read.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Object = UnityEngine.Object;
using LuaInterface;
using Debugger = LuaInterface.Debugger;
using UnityEngine.Timeline;

public partial class DelegateFactory
{
    /// <summary>
    /// Rebuilds every registration in one pass, and nothing else. To add a delegate type, add one
    /// line to each of the four blocks, each naming the factory member with the matching suffix. If
    /// a type is in the dict but missing from a traits block, it has a creator that is found by
    /// runtime Type but its generic slot stays unset. If it is missing from the dict but present in
    /// a traits block, the reverse happens.
    /// </summary>
    public static void Register()
    {
        // Empties dict before refilling it, so a second call to Register starts from nothing
        // instead of adding the same keys again. Entries that other code put into dict before this
        // call are removed too, so anything added from outside must be added again after Register.
        dict.Clear();
        // Each entry wraps a factory method in a new DelegateCreate, keyed by the exact closed
        // delegate Type. System.Action here and UnityEngine.Events.UnityAction on the next line
        // are separate keys even though both take no arguments and return nothing. A delegate of
        // one type is never filed under the other.
        dict.Add(typeof(System.Action), new DelegateCreate(factory.System_Action));
        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateCreate(factory.UnityEngine_Events_UnityAction));
        // These three are nested delegate types declared inside UnityEngine.Application. Each one
        // is its own Type, separate from any System.Action with the same parameter list, so each
        // needs its own entry.
        dict.Add(typeof(UnityEngine.Application.LowMemoryCallback), new DelegateCreate(factory.UnityEngine_Application_LowMemoryCallback));
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateCreate(factory.UnityEngine_Application_AdvertisingIdentifierCallback));
        // Application.LogCallback takes the message text, the stack trace text and a LogType. The
        // matching factory method has to produce a delegate of that exact three-argument shape.
        dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateCreate(factory.UnityEngine_Application_LogCallback));
        // System.Action<UnityEngine.AsyncOperation> is the type of AsyncOperation.completed. It is
        // a closed generic, so it is a different key from the plain System.Action registered
        // first.
        dict.Add(typeof(System.Action<UnityEngine.AsyncOperation>), new DelegateCreate(factory.System_Action_UnityEngine_AsyncOperation));
        // PCMReaderCallback receives a float array of audio samples to fill.
        // PCMSetPositionCallback on the next line receives an int sample position. The two audio
        // callbacks take different arguments, so each has its own creator.
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateCreate(factory.UnityEngine_AudioClip_PCMReaderCallback));
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateCreate(factory.UnityEngine_AudioClip_PCMSetPositionCallback));
        // Camera.CameraCallback takes the Camera being processed. It is the delegate type of
        // Camera.onPreCull, onPreRender and onPostRender.
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateCreate(factory.UnityEngine_Camera_CameraCallback));
        // Canvas.WillRenderCanvases takes no arguments. It is still a distinct Type from
        // System.Action and UnityAction, which is why it has its own key instead of reusing
        // theirs.
        dict.Add(typeof(UnityEngine.Canvas.WillRenderCanvases), new DelegateCreate(factory.UnityEngine_Canvas_WillRenderCanvases));
        // RectTransform.ReapplyDrivenProperties receives the RectTransform whose driven properties
        // need to be reapplied.
        dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), new DelegateCreate(factory.UnityEngine_RectTransform_ReapplyDrivenProperties));
        // The three scene entries are UnityAction closed over different argument lists: Scene with
        // LoadSceneMode, Scene alone, and Scene with Scene. Those are the shapes of
        // SceneManager.sceneLoaded, sceneUnloaded and activeSceneChanged. Each distinct list of
        // generic arguments makes a distinct Type, so all three need their own key.
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), new DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode));
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>), new DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene));
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>), new DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene));
        // EventFunction<T> takes a handler of type T and a BaseEventData. This entry and the
        // sixteen that follow close it over seventeen different handler interfaces, which gives
        // seventeen separate Types. Each interface therefore needs its own line, and there is no
        // one entry that covers EventFunction for every T.
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler));
        // The initialize-potential-drag, begin-drag, drag and end-drag entries sit next to each
        // other, as do the pointer ones above. The same order is repeated in the DelegateTraits,
        // TypeTraits and StackTraits blocks, so comparing the blocks side by side is a quick way
        // to check that no type was skipped.
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler));
        // The update-selected, select, deselect, move, submit and cancel entries finish the
        // seventeen EventFunction closures. Any handler interface not listed here has no entry in
        // dict, even though it is the same generic delegate.
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler));
        dict.Add(typeof(UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler>), new DelegateCreate(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler));
        // InputField.OnValidateInput is the only delegate listed here with a non-void return. It
        // receives the current text, the character index and the added char, and it returns the
        // char to insert. Its creator must therefore give back a value, not just make a call.
        dict.Add(typeof(UnityEngine.UI.InputField.OnValidateInput), new DelegateCreate(factory.UnityEngine_UI_InputField_OnValidateInput));
        // UnityAction<System.String> is keyed separately from System.Action<System.String,
        // System.String> further down. The two differ in both delegate family and arity.
        dict.Add(typeof(UnityEngine.Events.UnityAction<System.String>), new DelegateCreate(factory.UnityEngine_Events_UnityAction_string));
        // The three Cinemachine delegate types are nested inside CinemachineVirtualCameraBase and
        // CinemachineVirtualCamera. A nested type is keyed by its own Type, not by the class that
        // declares it.
        dict.Add(typeof(Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate), new DelegateCreate(factory.Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate));
        dict.Add(typeof(Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate), new DelegateCreate(factory.Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate));
        dict.Add(typeof(Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate), new DelegateCreate(factory.Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate));
        // The block of System.Action closures from here on is keyed by exact argument types. For
        // example, Action<System.Single> and Action<System.Single, System.Single> are two entries,
        // and a plain Action<System.Object> entry is not also filed under Action<System.Single> or
        // any other argument type.
        dict.Add(typeof(System.Action<System.Object>), new DelegateCreate(factory.System_Action_object));
        dict.Add(typeof(System.Action<System.Single>), new DelegateCreate(factory.System_Action_float));
        dict.Add(typeof(System.Action<System.Single, System.Single>), new DelegateCreate(factory.System_Action_float_float));
        // Action<UnityEngine.Color> and Action<UnityEngine.Color, System.Object> are two separate
        // keys. Adding the second argument produces a new closed type with its own creator.
        dict.Add(typeof(System.Action<UnityEngine.Color>), new DelegateCreate(factory.System_Action_UnityEngine_Color));
        dict.Add(typeof(System.Action<UnityEngine.Color, System.Object>), new DelegateCreate(factory.System_Action_UnityEngine_Color_object));
        dict.Add(typeof(System.Action<UnityEngine.Vector2>), new DelegateCreate(factory.System_Action_UnityEngine_Vector2));
        dict.Add(typeof(System.Action<UnityEngine.Vector3>), new DelegateCreate(factory.System_Action_UnityEngine_Vector3));
        // Action<System.Single, System.Object> comes after the Vector closures instead of next to
        // the other float closures. The order carries no meaning in the dict, but the same order
        // is kept in all four blocks.
        dict.Add(typeof(System.Action<System.Single, System.Object>), new DelegateCreate(factory.System_Action_float_object));
        // Action<LTEvent> and the two delegates nested in LTDescr on the next lines are registered
        // like the others: each gets its own key and its own factory method with the matching
        // suffix.
        dict.Add(typeof(System.Action<LTEvent>), new DelegateCreate(factory.System_Action_LTEvent));
        dict.Add(typeof(LTDescr.EaseTypeDelegate), new DelegateCreate(factory.LTDescr_EaseTypeDelegate));
        dict.Add(typeof(LTDescr.ActionMethodDelegate), new DelegateCreate(factory.LTDescr_ActionMethodDelegate));
        // Action<UnityEngine.Vector3, System.Object> follows the same rule as the Color pair
        // above. It is a separate key from Action<UnityEngine.Vector3>.
        dict.Add(typeof(System.Action<UnityEngine.Vector3, System.Object>), new DelegateCreate(factory.System_Action_UnityEngine_Vector3_object));
        // From here to the end of the dict block, the keys are delegate types nested in classes
        // outside UnityEngine and System. They are registered exactly like the built-in ones.
        dict.Add(typeof(BehaviorDesigner.Runtime.Behavior.BehaviorHandler), new DelegateCreate(factory.BehaviorDesigner_Runtime_Behavior_BehaviorHandler));
        dict.Add(typeof(LuaFramework.PanelManager.CreateHandler), new DelegateCreate(factory.LuaFramework_PanelManager_CreateHandler));
        // The key is the array type UnityEngine.Object[], which is a different Type from
        // UnityEngine.Object. The factory member drops the brackets and ends in _Objects, so the
        // suffix names are not a character-for-character copy of the type names.
        dict.Add(typeof(System.Action<UnityEngine.Object[]>), new DelegateCreate(factory.System_Action_UnityEngine_Objects));
        dict.Add(typeof(System.Action<System.String, System.String>), new DelegateCreate(factory.System_Action_string_string));
        dict.Add(typeof(EventInterface.EventHandler), new DelegateCreate(factory.EventInterface_EventHandler));
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>), new DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData));
        dict.Add(typeof(UnityEngine.Events.UnityAction<UnityEngine.Collider>), new DelegateCreate(factory.UnityEngine_Events_UnityAction_UnityEngine_Collider));
        // The two MyBehaviorTree handlers are separate nested types, so each gets its own creator
        // even though they are declared in the same class.
        dict.Add(typeof(MyBehaviorTree.BTreeEndHandler), new DelegateCreate(factory.MyBehaviorTree_BTreeEndHandler));
        dict.Add(typeof(MyBehaviorTree.BTreeStartHandler), new DelegateCreate(factory.MyBehaviorTree_BTreeStartHandler));
        dict.Add(typeof(UILoadScene.LoadSuccessHandler), new DelegateCreate(factory.UILoadScene_LoadSuccessHandler));
        // This is the last dict entry, which brings the total to 59, the same count as each block
        // below. A type added after this line also needs a matching line at the end of the
        // DelegateTraits, TypeTraits and StackTraits blocks.
        dict.Add(typeof(CountDownScript.CountDownAchieveHandler), new DelegateCreate(factory.CountDownScript_CountDownAchieveHandler));
        // The DelegateTraits<T> block gives each delegate type the same factory method it got in
        // dict, but stored per closed generic type. Static members of a generic class are separate
        // for each T, so DelegateTraits<System.Action> and
        // DelegateTraits<UnityEngine.Events.UnityAction> keep their own state. Code that knows T
        // at compile time can reach its creator without searching dict by Type.
        DelegateTraits<System.Action>.Init(factory.System_Action);
        DelegateTraits<UnityEngine.Events.UnityAction>.Init(factory.UnityEngine_Events_UnityAction);
        DelegateTraits<UnityEngine.Application.LowMemoryCallback>.Init(factory.UnityEngine_Application_LowMemoryCallback);
        DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(factory.UnityEngine_Application_AdvertisingIdentifierCallback);
        DelegateTraits<UnityEngine.Application.LogCallback>.Init(factory.UnityEngine_Application_LogCallback);
        DelegateTraits<System.Action<UnityEngine.AsyncOperation>>.Init(factory.System_Action_UnityEngine_AsyncOperation);
        DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(factory.UnityEngine_AudioClip_PCMReaderCallback);
        DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(factory.UnityEngine_AudioClip_PCMSetPositionCallback);
        DelegateTraits<UnityEngine.Camera.CameraCallback>.Init(factory.UnityEngine_Camera_CameraCallback);
        DelegateTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(factory.UnityEngine_Canvas_WillRenderCanvases);
        DelegateTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(factory.UnityEngine_RectTransform_ReapplyDrivenProperties);
        // The three scene closures are initialized in the same order as in dict.
        // DelegateTraits<UnityAction<Scene>> and DelegateTraits<UnityAction<Scene, Scene>> are
        // different closed classes, so one Init call does not cover the other.
        DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>.Init(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
        DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>.Init(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
        DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>.Init(factory.UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
        // Each EventFunction closure gets its own Init call for the same per-T reason given in the
        // dict block. All seventeen handler interfaces are repeated here.
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler);
        DelegateTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler>>.Init(factory.UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler);
        // OnValidateInput is initialized with the same char-returning factory method that dict
        // wraps, so both ways of looking it up produce the same kind of delegate.
        DelegateTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(factory.UnityEngine_UI_InputField_OnValidateInput);
        DelegateTraits<UnityEngine.Events.UnityAction<System.String>>.Init(factory.UnityEngine_Events_UnityAction_string);
        DelegateTraits<Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate>.Init(factory.Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate);
        DelegateTraits<Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate>.Init(factory.Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate);
        DelegateTraits<Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate>.Init(factory.Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate);
        // The System.Action closures are initialized in the same sequence as their dict entries.
        // DelegateTraits<System.Action<System.Object>> has no link to the Single, Color or Vector
        // closures that follow.
        DelegateTraits<System.Action<System.Object>>.Init(factory.System_Action_object);
        DelegateTraits<System.Action<System.Single>>.Init(factory.System_Action_float);
        DelegateTraits<System.Action<System.Single, System.Single>>.Init(factory.System_Action_float_float);
        DelegateTraits<System.Action<UnityEngine.Color>>.Init(factory.System_Action_UnityEngine_Color);
        DelegateTraits<System.Action<UnityEngine.Color, System.Object>>.Init(factory.System_Action_UnityEngine_Color_object);
        DelegateTraits<System.Action<UnityEngine.Vector2>>.Init(factory.System_Action_UnityEngine_Vector2);
        DelegateTraits<System.Action<UnityEngine.Vector3>>.Init(factory.System_Action_UnityEngine_Vector3);
        DelegateTraits<System.Action<System.Single, System.Object>>.Init(factory.System_Action_float_object);
        DelegateTraits<System.Action<LTEvent>>.Init(factory.System_Action_LTEvent);
        DelegateTraits<LTDescr.EaseTypeDelegate>.Init(factory.LTDescr_EaseTypeDelegate);
        DelegateTraits<LTDescr.ActionMethodDelegate>.Init(factory.LTDescr_ActionMethodDelegate);
        DelegateTraits<System.Action<UnityEngine.Vector3, System.Object>>.Init(factory.System_Action_UnityEngine_Vector3_object);
        DelegateTraits<BehaviorDesigner.Runtime.Behavior.BehaviorHandler>.Init(factory.BehaviorDesigner_Runtime_Behavior_BehaviorHandler);
        DelegateTraits<LuaFramework.PanelManager.CreateHandler>.Init(factory.LuaFramework_PanelManager_CreateHandler);
        // The array closure Action<UnityEngine.Object[]> uses the _Objects factory member here as
        // well, so it stays in step with its dict entry.
        DelegateTraits<System.Action<UnityEngine.Object[]>>.Init(factory.System_Action_UnityEngine_Objects);
        DelegateTraits<System.Action<System.String, System.String>>.Init(factory.System_Action_string_string);
        DelegateTraits<EventInterface.EventHandler>.Init(factory.EventInterface_EventHandler);
        DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>>.Init(factory.UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData);
        DelegateTraits<UnityEngine.Events.UnityAction<UnityEngine.Collider>>.Init(factory.UnityEngine_Events_UnityAction_UnityEngine_Collider);
        DelegateTraits<MyBehaviorTree.BTreeEndHandler>.Init(factory.MyBehaviorTree_BTreeEndHandler);
        DelegateTraits<MyBehaviorTree.BTreeStartHandler>.Init(factory.MyBehaviorTree_BTreeStartHandler);
        DelegateTraits<UILoadScene.LoadSuccessHandler>.Init(factory.UILoadScene_LoadSuccessHandler);
        // This is the last DelegateTraits initialization. There are 59 Init calls in this block,
        // one per dict key.
        DelegateTraits<CountDownScript.CountDownAchieveHandler>.Init(factory.CountDownScript_CountDownAchieveHandler);
        // The TypeTraits<T> block registers the Check_ member of factory for each type, a separate
        // member from the creator used above. Each closed TypeTraits class keeps its own check, so
        // a type that was skipped here has no check even if it has a creator.
        TypeTraits<System.Action>.Init(factory.Check_System_Action);
        TypeTraits<UnityEngine.Events.UnityAction>.Init(factory.Check_UnityEngine_Events_UnityAction);
        TypeTraits<UnityEngine.Application.LowMemoryCallback>.Init(factory.Check_UnityEngine_Application_LowMemoryCallback);
        TypeTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(factory.Check_UnityEngine_Application_AdvertisingIdentifierCallback);
        TypeTraits<UnityEngine.Application.LogCallback>.Init(factory.Check_UnityEngine_Application_LogCallback);
        TypeTraits<System.Action<UnityEngine.AsyncOperation>>.Init(factory.Check_System_Action_UnityEngine_AsyncOperation);
        TypeTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(factory.Check_UnityEngine_AudioClip_PCMReaderCallback);
        TypeTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(factory.Check_UnityEngine_AudioClip_PCMSetPositionCallback);
        TypeTraits<UnityEngine.Camera.CameraCallback>.Init(factory.Check_UnityEngine_Camera_CameraCallback);
        TypeTraits<UnityEngine.Canvas.WillRenderCanvases>.Init(factory.Check_UnityEngine_Canvas_WillRenderCanvases);
        TypeTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Init(factory.Check_UnityEngine_RectTransform_ReapplyDrivenProperties);
        // The scene closures get their checks in the same order as their creators, with one Check_
        // member for each distinct argument list.
        TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>.Init(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode);
        TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>.Init(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene);
        TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>.Init(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene);
        // Every EventFunction closure gets its own Check_ member, because
        // TypeTraits<EventFunction<IPointerEnterHandler>> and
        // TypeTraits<EventFunction<IPointerExitHandler>> are unrelated closed types.
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler);
        TypeTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler>>.Init(factory.Check_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler);
        // The char-returning OnValidateInput is registered with its own Check_ member, just like
        // the void delegates around it.
        TypeTraits<UnityEngine.UI.InputField.OnValidateInput>.Init(factory.Check_UnityEngine_UI_InputField_OnValidateInput);
        TypeTraits<UnityEngine.Events.UnityAction<System.String>>.Init(factory.Check_UnityEngine_Events_UnityAction_string);
        TypeTraits<Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate>.Init(factory.Check_Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate);
        TypeTraits<Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate>.Init(factory.Check_Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate);
        TypeTraits<Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate>.Init(factory.Check_Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate);
        // The System.Action checks follow the dict order exactly, including Action<System.Single,
        // System.Object> placed after the Vector closures.
        TypeTraits<System.Action<System.Object>>.Init(factory.Check_System_Action_object);
        TypeTraits<System.Action<System.Single>>.Init(factory.Check_System_Action_float);
        TypeTraits<System.Action<System.Single, System.Single>>.Init(factory.Check_System_Action_float_float);
        TypeTraits<System.Action<UnityEngine.Color>>.Init(factory.Check_System_Action_UnityEngine_Color);
        TypeTraits<System.Action<UnityEngine.Color, System.Object>>.Init(factory.Check_System_Action_UnityEngine_Color_object);
        TypeTraits<System.Action<UnityEngine.Vector2>>.Init(factory.Check_System_Action_UnityEngine_Vector2);
        TypeTraits<System.Action<UnityEngine.Vector3>>.Init(factory.Check_System_Action_UnityEngine_Vector3);
        TypeTraits<System.Action<System.Single, System.Object>>.Init(factory.Check_System_Action_float_object);
        TypeTraits<System.Action<LTEvent>>.Init(factory.Check_System_Action_LTEvent);
        TypeTraits<LTDescr.EaseTypeDelegate>.Init(factory.Check_LTDescr_EaseTypeDelegate);
        TypeTraits<LTDescr.ActionMethodDelegate>.Init(factory.Check_LTDescr_ActionMethodDelegate);
        TypeTraits<System.Action<UnityEngine.Vector3, System.Object>>.Init(factory.Check_System_Action_UnityEngine_Vector3_object);
        TypeTraits<BehaviorDesigner.Runtime.Behavior.BehaviorHandler>.Init(factory.Check_BehaviorDesigner_Runtime_Behavior_BehaviorHandler);
        TypeTraits<LuaFramework.PanelManager.CreateHandler>.Init(factory.Check_LuaFramework_PanelManager_CreateHandler);
        // The array closure uses Check_System_Action_UnityEngine_Objects, again with the _Objects
        // suffix in place of the bracketed type name.
        TypeTraits<System.Action<UnityEngine.Object[]>>.Init(factory.Check_System_Action_UnityEngine_Objects);
        TypeTraits<System.Action<System.String, System.String>>.Init(factory.Check_System_Action_string_string);
        TypeTraits<EventInterface.EventHandler>.Init(factory.Check_EventInterface_EventHandler);
        TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>>.Init(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData);
        TypeTraits<UnityEngine.Events.UnityAction<UnityEngine.Collider>>.Init(factory.Check_UnityEngine_Events_UnityAction_UnityEngine_Collider);
        TypeTraits<MyBehaviorTree.BTreeEndHandler>.Init(factory.Check_MyBehaviorTree_BTreeEndHandler);
        TypeTraits<MyBehaviorTree.BTreeStartHandler>.Init(factory.Check_MyBehaviorTree_BTreeStartHandler);
        TypeTraits<UILoadScene.LoadSuccessHandler>.Init(factory.Check_UILoadScene_LoadSuccessHandler);
        // This is the last TypeTraits initialization, for a total of 59 checks, one per delegate
        // type.
        TypeTraits<CountDownScript.CountDownAchieveHandler>.Init(factory.Check_CountDownScript_CountDownAchieveHandler);
        // StackTraits<T>.Push is set by plain assignment, not through an Init call. A later
        // Register call replaces the value instead of adding to it, and the value stored per
        // closed type is the Push_ member of factory with the matching suffix.
        StackTraits<System.Action>.Push = factory.Push_System_Action;
        StackTraits<UnityEngine.Events.UnityAction>.Push = factory.Push_UnityEngine_Events_UnityAction;
        StackTraits<UnityEngine.Application.LowMemoryCallback>.Push = factory.Push_UnityEngine_Application_LowMemoryCallback;
        StackTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Push = factory.Push_UnityEngine_Application_AdvertisingIdentifierCallback;
        StackTraits<UnityEngine.Application.LogCallback>.Push = factory.Push_UnityEngine_Application_LogCallback;
        StackTraits<System.Action<UnityEngine.AsyncOperation>>.Push = factory.Push_System_Action_UnityEngine_AsyncOperation;
        StackTraits<UnityEngine.AudioClip.PCMReaderCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMReaderCallback;
        StackTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMSetPositionCallback;
        StackTraits<UnityEngine.Camera.CameraCallback>.Push = factory.Push_UnityEngine_Camera_CameraCallback;
        StackTraits<UnityEngine.Canvas.WillRenderCanvases>.Push = factory.Push_UnityEngine_Canvas_WillRenderCanvases;
        StackTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Push = factory.Push_UnityEngine_RectTransform_ReapplyDrivenProperties;
        // The scene closures get separate Push_ members for the same reason as in the other
        // blocks: each argument list is its own closed StackTraits class.
        StackTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>.Push = factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_LoadSceneMode;
        StackTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>>.Push = factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene;
        StackTraits<UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>>.Push = factory.Push_UnityEngine_Events_UnityAction_UnityEngine_SceneManagement_Scene_UnityEngine_SceneManagement_Scene;
        // One Push_ member is assigned for each of the seventeen EventFunction closures. Leaving
        // one out would leave that closure's Push slot unset while its creator and check stay
        // registered.
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerEnterHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerEnterHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerExitHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerExitHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerDownHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerDownHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerUpHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerUpHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IPointerClickHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IInitializePotentialDragHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IInitializePotentialDragHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IBeginDragHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IBeginDragHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDragHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDragHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IEndDragHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IEndDragHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDropHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDropHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IScrollHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IScrollHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IUpdateSelectedHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IUpdateSelectedHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISelectHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISelectHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IDeselectHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IDeselectHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IMoveHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_IMoveHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ISubmitHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ISubmitHandler;
        StackTraits<UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.ICancelHandler>>.Push = factory.Push_UnityEngine_EventSystems_ExecuteEvents_EventFunction_UnityEngine_EventSystems_ICancelHandler;
        // OnValidateInput gets its own Push_ member. Its position in the list matches its position
        // in the dict, DelegateTraits and TypeTraits blocks.
        StackTraits<UnityEngine.UI.InputField.OnValidateInput>.Push = factory.Push_UnityEngine_UI_InputField_OnValidateInput;
        StackTraits<UnityEngine.Events.UnityAction<System.String>>.Push = factory.Push_UnityEngine_Events_UnityAction_string;
        StackTraits<Cinemachine.CinemachineVirtualCameraBase.OnPostPipelineStageDelegate>.Push = factory.Push_Cinemachine_CinemachineVirtualCameraBase_OnPostPipelineStageDelegate;
        StackTraits<Cinemachine.CinemachineVirtualCamera.CreatePipelineDelegate>.Push = factory.Push_Cinemachine_CinemachineVirtualCamera_CreatePipelineDelegate;
        StackTraits<Cinemachine.CinemachineVirtualCamera.DestroyPipelineDelegate>.Push = factory.Push_Cinemachine_CinemachineVirtualCamera_DestroyPipelineDelegate;
        // The System.Action closures are assigned in the same order as in every earlier block.
        // Keeping all four blocks in one order is what makes a missing or mismatched line easy to
        // spot.
        StackTraits<System.Action<System.Object>>.Push = factory.Push_System_Action_object;
        StackTraits<System.Action<System.Single>>.Push = factory.Push_System_Action_float;
        StackTraits<System.Action<System.Single, System.Single>>.Push = factory.Push_System_Action_float_float;
        StackTraits<System.Action<UnityEngine.Color>>.Push = factory.Push_System_Action_UnityEngine_Color;
        StackTraits<System.Action<UnityEngine.Color, System.Object>>.Push = factory.Push_System_Action_UnityEngine_Color_object;
        StackTraits<System.Action<UnityEngine.Vector2>>.Push = factory.Push_System_Action_UnityEngine_Vector2;
        StackTraits<System.Action<UnityEngine.Vector3>>.Push = factory.Push_System_Action_UnityEngine_Vector3;
        StackTraits<System.Action<System.Single, System.Object>>.Push = factory.Push_System_Action_float_object;
        StackTraits<System.Action<LTEvent>>.Push = factory.Push_System_Action_LTEvent;
        StackTraits<LTDescr.EaseTypeDelegate>.Push = factory.Push_LTDescr_EaseTypeDelegate;
        StackTraits<LTDescr.ActionMethodDelegate>.Push = factory.Push_LTDescr_ActionMethodDelegate;
        StackTraits<System.Action<UnityEngine.Vector3, System.Object>>.Push = factory.Push_System_Action_UnityEngine_Vector3_object;
        StackTraits<BehaviorDesigner.Runtime.Behavior.BehaviorHandler>.Push = factory.Push_BehaviorDesigner_Runtime_Behavior_BehaviorHandler;
        StackTraits<LuaFramework.PanelManager.CreateHandler>.Push = factory.Push_LuaFramework_PanelManager_CreateHandler;
        // The array closure's Push_ member keeps the _Objects suffix, which matches its creator
        // and its check.
        StackTraits<System.Action<UnityEngine.Object[]>>.Push = factory.Push_System_Action_UnityEngine_Objects;
        StackTraits<System.Action<System.String, System.String>>.Push = factory.Push_System_Action_string_string;
        StackTraits<EventInterface.EventHandler>.Push = factory.Push_EventInterface_EventHandler;
        StackTraits<UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>>.Push = factory.Push_UnityEngine_Events_UnityAction_UnityEngine_EventSystems_BaseEventData;
        StackTraits<UnityEngine.Events.UnityAction<UnityEngine.Collider>>.Push = factory.Push_UnityEngine_Events_UnityAction_UnityEngine_Collider;
        StackTraits<MyBehaviorTree.BTreeEndHandler>.Push = factory.Push_MyBehaviorTree_BTreeEndHandler;
        StackTraits<MyBehaviorTree.BTreeStartHandler>.Push = factory.Push_MyBehaviorTree_BTreeStartHandler;
        StackTraits<UILoadScene.LoadSuccessHandler>.Push = factory.Push_UILoadScene_LoadSuccessHandler;
        // This is the last of 59 Push assignments. After it, every type listed in dict also has a
        // DelegateTraits initializer, a TypeTraits check and a StackTraits push set by this
        // method.
        StackTraits<CountDownScript.CountDownAchieveHandler>.Push = factory.Push_CountDownScript_CountDownAchieveHandler;
    }
}
