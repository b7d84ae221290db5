/*
 * Waits as a Behavior Designer task until clickTran is clicked through the physics raycaster.
 * OnStart moves the object onto the chosen layer, adds that layer to the main camera's raycaster
 * mask, enables its collider and listens for PointerClick. OnEnd undoes each of these changes and
 * resets the status for the next run.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using BehaviorDesigner.Runtime.ObjectDrawers;

[TaskCategory ("MyActions")]
public class TouchClickAction : Action {
	public SharedTransform clickTran;						//需要点击
	[IntLayer]
	public SharedInt layer = 0;							//交互的图层 LayerMask.NameToLayer(LayerMask.LayerToName(layer.Value))
	
	private TaskStatus _status = TaskStatus.Running;		//任务执行状态默认运行中
	private int _layer = 0;									//原来物体的图层
	private MyEventTrigger _eventTrigger = null;			//UI的监听
	private int _eventMask = 0;								//原来需要设置的图层
	private UnityEngine.EventSystems.PhysicsRaycaster _raycaster;//射线
	private UnityEngine.Collider _collider;					//碰撞器
	public override void OnStart(){
		// The Transform converts to bool, so this block runs only when the shared transform is set
		// and not destroyed.
		if(clickTran.Value == true){
			_layer = clickTran.Value.gameObject.layer;//设置临时图层
			clickTran.Value.gameObject.layer = layer.Value;//设置临时层距
			_raycaster = Camera.main.GetComponent<PhysicsRaycaster>();//设置射线可以相应的图层
			// For layer 8, GetMask returns 256, which is ORed into the existing mask so other
			// layers are still hit. The old mask is saved for OnEnd.
			int newLayerMask = LayerMask.GetMask(LayerMask.LayerToName(layer.Value));
			if (_raycaster)
			{
				_eventMask = _raycaster.eventMask;
				_raycaster.eventMask = _raycaster.eventMask | newLayerMask;
			}
			_collider = clickTran.Value.GetComponent<Collider>();//设置碰撞器
			// The collider must exist, because the physics raycaster can hit the object only
			// through it.
			_collider.enabled = true;

        	_eventTrigger = clickTran.Value.GetComponent<MyEventTrigger>();//创建UI的监听
        	if (_eventTrigger == null)
        	{
        	    _eventTrigger = clickTran.Value.gameObject.AddComponent<MyEventTrigger>();
        	}
        	_eventTrigger.enabled = true;
        	_eventTrigger.AddListener(EventTriggerType.PointerClick, (eventData) => { OnPointerClick((PointerEventData)eventData); });
		}
	}

	public override void OnEnd()
	{
		if(clickTran.Value == true){
			clickTran.Value.gameObject.layer = _layer;//重置自己原来的图层
			if (_raycaster)
			{
				_raycaster.eventMask = _eventMask;//重置原来的图层
				_raycaster = null;
			}
			_eventTrigger.RemoveListener(EventTriggerType.PointerClick);//重置UI监听
			_eventTrigger.enabled = false;
			_eventTrigger = null;
			_collider.enabled = false;
			_collider = null;
			_status = TaskStatus.Running;
		}
	}
	
	public override TaskStatus OnUpdate(){
		return _status;
	}

	private void OnPointerClick(PointerEventData eventData)
    {
		_status = TaskStatus.Success;
	}
}
