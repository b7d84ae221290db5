/*
 * Waits as a Behavior Designer task until dragTran, dragged on screen, touches a trigger. OnStart
 * puts the object on the chosen layer and adds that layer to the main camera's raycaster mask. It
 * also makes the object's collider a trigger with a gravity-free, non-kinematic rigidbody and
 * listens for Drag and TriggerEnter. OnEnd restores the layer and mask, removes both listeners and
 * disables the colliders.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using BehaviorDesigner.Runtime.ObjectDrawers;

[TaskCategory ("MyActions")]
public class TouchDragAction : Action {
	public SharedTransform dragTran;						//需要拖走的对象
	public SharedTransform targetTran;						//需要放下去的对象
	[IntLayer]
	public SharedInt layer = 0;							//交互的图层 LayerMask.NameToLayer(LayerMask.LayerToName(layer.Value))
	
	private TaskStatus _status = TaskStatus.Running;		//任务执行状态默认运行中
	private int _layer = 0;									//原来物体的图层
	private MyEventTrigger _eventTrigger = null;			//UI的监听
	private int _eventMask = 0;								//原来需要设置的图层
	private UnityEngine.EventSystems.PhysicsRaycaster _raycaster;//射线
	private UnityEngine.Collider _collider;					//碰撞器
	private UnityEngine.Rigidbody _rigidbody;				//刚体
	private MyPhysicsTrigger _physicsTrigger;				//刚体的监听
	
	public override void OnStart(){
		_status = TaskStatus.Running;
		if(dragTran.Value == true){
			_layer = dragTran.Value.gameObject.layer;//设置临时图层
			dragTran.Value.gameObject.layer = layer.Value;//设置临时层距
			_raycaster = Camera.main.GetComponent<PhysicsRaycaster>();//设置射线可以相应的图层
			int newLayerMask = LayerMask.GetMask(LayerMask.LayerToName(layer.Value));
			if (_raycaster)
			{
				_eventMask = _raycaster.eventMask;
				_raycaster.eventMask = _raycaster.eventMask | newLayerMask;
			}
			// targetTran must have a collider. It is enabled here and disabled again in OnEnd.
			Collider targetCollider = targetTran.Value.GetComponent<Collider>();
			targetCollider.enabled = true;
			_collider = dragTran.Value.GetComponent<Collider>();//设置碰撞器
			_collider.isTrigger = true;
			_collider.enabled = true;

			// Unity raises trigger events only when a rigidbody is involved, so one is added if
			// absent, with gravity off so the object does not fall.
			_rigidbody = dragTran.Value.GetComponent<Rigidbody>();//设置刚体
			if (_rigidbody == null)
			{
				_rigidbody = dragTran.Value.gameObject.AddComponent<Rigidbody>();
			}
			_rigidbody.useGravity = false;
			_rigidbody.isKinematic = false;
			_physicsTrigger = dragTran.Value.GetComponent<MyPhysicsTrigger>();
			if (_physicsTrigger == null)
			{
				_physicsTrigger = dragTran.Value.gameObject.AddComponent<MyPhysicsTrigger>();
			}
			// Entering any trigger collider sets Success, not only the one on targetTran.
			_physicsTrigger.AddListener(MyPhysicsTrigger.PhysicsTriggerType.TriggerEnter,	(collider) => {
				_status = TaskStatus.Success;
			});

        	_eventTrigger = dragTran.Value.GetComponent<MyEventTrigger>();//创建UI的监听
        	if (_eventTrigger == null)
        	{
        	    _eventTrigger = dragTran.Value.gameObject.AddComponent<MyEventTrigger>();
        	}
        	_eventTrigger.enabled = true;
        	_eventTrigger.AddListener(EventTriggerType.Drag, (eventData) => 
        	{
				PointerEventData _eventData = (PointerEventData)eventData;
				// Moves the object through screen space: world to screen, add the pointer delta,
				// then back to world. The screen z is kept, so the distance from the camera is
				// unchanged; a delta of (10, 0) moves the object ten pixels right at the same
				// depth.
				Vector3 pos = Camera.main.WorldToScreenPoint(dragTran.Value.position);
				pos = pos + (Vector3)_eventData.delta;
				dragTran.Value.position = Camera.main.ScreenToWorldPoint(pos);
			});
		}
	}

	public override void OnEnd()
	{
		if(dragTran.Value == true){
			dragTran.Value.gameObject.layer = _layer;//重置自己原来的图层
			if (_raycaster)
			{
				_raycaster.eventMask = _eventMask;//重置原来的图层
				_raycaster = null;
			}
			_physicsTrigger.RemoveListener(MyPhysicsTrigger.PhysicsTriggerType.TriggerEnter);
			_physicsTrigger.enabled = false;
			_physicsTrigger = null;
			_eventTrigger.RemoveListener(EventTriggerType.Drag);//重置UI监听
			// OnEnd does not reset _status, unlike TouchClickAction; OnStart resets it to Running
			// instead.
			_eventTrigger.enabled = false;
			_eventTrigger = null;

			Collider targetCollider = targetTran.Value.GetComponent<Collider>();
			targetCollider.enabled = false;
			// The dragged collider goes back to being solid but stays disabled until the next
			// OnStart.
			_collider.isTrigger = false;
			_collider.enabled = false;
			_collider = null;
		}
	}

	public override TaskStatus OnUpdate(){
		return _status;
	}
}
