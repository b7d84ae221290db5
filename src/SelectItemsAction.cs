/*
 * Runs an ordered drag-and-drop quiz as a Behavior Designer task. Every child of the allItem
 * groups gets drag handlers. The player must drop the items of itemList in order onto a same-named
 * child of the collider group that matches the item's original parent. A prompt plays at the start
 * and after each correct drop, and a wrong drop snaps back with a fail sound. OnUpdate reports
 * Success once every item is placed.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaFramework;

[TaskCategory ("MyActions")]
public class SelectItemsAction : Action {
	public Transform[] allItem;								//所有选项
	public Transform[] colliderList;						//控制交互的碰撞器
	public AudioClip[] fallClip;							//没放对的声音
	public AudioClip successClip;                           //放对的声音
	public AudioClip[] soundsEffect;                        //按钮的声音 0拖拽,1 落点
	public AudioClip[] SuccessClips;                        //成功的声音
	public SharedTransformList itemList;	    	        //交互后需要消失的对象集合
	public Transform topParent;								//最上层父级
	public Transform raycasterTrans;						//射线发射者
	private TaskStatus _status = TaskStatus.Running;		//任务执行状态默认运行中
	private int _successCount = -1;							//成功的数量限制
	
	private RectTransform _curTrans = null;					//当前UI放置需要用的变量1
	private Transform _myParent;							//当前UI放置需要用的变量2
	private Vector3 _oldRectTrans;							//当前UI放置需要用的变量3
	private Vector3 _newPosition;							//当前UI放置需要用的变量3
	private Image _curImage;								//当前UI放置需要用的变量4
	private int _itemIndex = 0;								//当前交互的物体的序号

	public override void OnStart(){
		_itemIndex = 0;
		_status = TaskStatus.Running;
		// itemList must hold at least one entry, because entry 0 is read for the first prompt
		// below.
		_successCount = itemList.Value.Count;
		CheckColliderAndEvent(allItem);
		PlaySound(successClip, GetSounds(itemList.Value[_itemIndex].name));//每次开始都要播放相应的声音
	}

	//根据名字来播放对应的声音
	public AudioClip GetSounds(string name)
	{
		// Returns the first clip in SuccessClips whose name equals the item name. If none matches
		// it returns null, and then only the normal clip plays.
		if (name == null){ return null; }
		for (int i = 0; i < SuccessClips.Length; i++) {
			 if(SuccessClips[i].name == name){
				return SuccessClips[i];
			}
		}
		return null;
	}

	/// 播放音效
	public void PlaySound(AudioClip nomal,AudioClip success = null)
	{
		if (nomal == null)
		{
			UnityEngine.Debug.Log("AudioClip is null");
			return;
		}
		LuaHelper.GetSoundManager().PlayEffectSound(nomal);
		// The second clip waits for the first clip's length in seconds, so a 1.5 s clip delays the
		// follow-up by 1.5 s.
		LeanTween.delayedCall(nomal.length, () => 
		{
			if (success != null)
			{
				LuaHelper.GetSoundManager().PlayEffectSound(success);
			}
		});
	}

	//检查碰撞器和事件
	private void CheckColliderAndEvent(Transform[] items)
	{
		for (int i = 0; i < items.Length; i++) 
		{
			for (int j = 0; j < items[i].childCount; j++)
			{
				GameObject childGo = items[i].GetChild(j).gameObject;

				MyEventTrigger eventTrigger = null;//添加EventTrigger
				// An existing MyEventTrigger is reused and re-enabled instead of being added
				// again.
				if (childGo.GetComponent<MyEventTrigger>() == null)
				{
					eventTrigger = childGo.AddComponent<MyEventTrigger>();
				}else{
					eventTrigger = childGo.GetComponent<MyEventTrigger>();
				}
				eventTrigger.enabled = true;
				SetDragHandler(eventTrigger);
			}
		}
	}

	//设置事件
	public void SetDragHandler(MyEventTrigger eventTrigger)
	{
		//开始拖拽
		eventTrigger.AddListener(EventTriggerType.BeginDrag, (eventData) => 
		{
			OnBeginDrag((PointerEventData)eventData);
		});
		//拖拽
		eventTrigger.AddListener(EventTriggerType.Drag, (eventData) => 
		{
			OnDrag((PointerEventData)eventData);
		});
		//结束拖拽
		eventTrigger.AddListener(EventTriggerType.EndDrag, (eventData) => 
		{
			OnEndDrag((PointerEventData)eventData);
		});
	}

	//开始拖拽
	public void OnBeginDrag(PointerEventData eventData)
	{
		if (eventData.pointerEnter == null)
		{
			return;
		}
		_curTrans = eventData.pointerEnter.transform.GetComponent<RectTransform>();
		_oldRectTrans = _curTrans.position;
		_myParent = _curTrans.parent;
		// During the drag the item sits under topParent. Its image stops taking raycasts so that
		// the drop raycast in OnEndDrag hits whatever lies beneath it.
		_curTrans.SetParent(topParent);
		_curImage = eventData.pointerEnter.transform.GetComponent<Image>();
		_curImage.raycastTarget = false;
		LuaHelper.GetSoundManager().PlayEffectSound(soundsEffect[0]);
	}

	//拖拽
	public void OnDrag(PointerEventData eventData)
	{
		if (_curTrans == null)
		{
			return;
		}
		// Projects the pointer position onto the plane of the dragged RectTransform, using the
		// event camera.
		RectTransformUtility.ScreenPointToWorldPointInRectangle(_curTrans, Input.mousePosition, eventData.enterEventCamera, out _newPosition);
		_curTrans.position = _newPosition;
	}

	//结束拖拽
	public void OnEndDrag(PointerEventData eventData)
	{
		if (_curTrans == null)
		{
			return;
		}
		bool status = true;
		GameObject hitGomeObj = eventData.pointerCurrentRaycast.gameObject;

		Transform triggerTrans = GetTriggerTransform(_myParent);
		if (hitGomeObj != null && triggerTrans != null)
		{
			// A drop counts only when the dragged item is the next one expected in itemList and
			// the hit object's name matches a child of the collider group for the item's original
			// parent.
			if (_curTrans == itemList.Value[_itemIndex])
			{
				for (int i = 0; i < triggerTrans.childCount; i++)
				{
					if (hitGomeObj.name == triggerTrans.GetChild(i).name) {
						LuaHelper.GetSoundManager().PlayEffectSound(soundsEffect[1]);
						Debug.Log(hitGomeObj + "................yes" + itemList.Value[_itemIndex]);
						_curTrans.transform.SetParent(hitGomeObj.transform);
						_curTrans.localPosition = Vector3.zero;
						// The filled slot stops taking raycasts, so no later item can be dropped
						// onto it.
						hitGomeObj.GetComponent<Image>().raycastTarget = false;//取消射线检测
						_itemIndex = _itemIndex + 1;//往后挪动
						// With three items, the third correct drop sets _itemIndex to 3, which
						// equals _successCount. No prompt plays, and OnUpdate then returns
						// Success.
						if (_itemIndex < _successCount)
						{
							PlaySound(successClip, GetSounds(itemList.Value[_itemIndex].name));//每次拖正确播放下本题声音
						}
						status = false;
					}
				}
			}
		}

		if (status)
		{
			Debug.Log("no");
			// Any other drop restores raycasting, the original parent and the original position,
			// then plays the first fail clip.
			_curImage.raycastTarget = true;
			_curTrans.transform.SetParent(_myParent);
			_curTrans.position = _oldRectTrans;
			PlaySound(fallClip[0]);
		}
		_curTrans = null;
	}

	//获取点击答案对应的碰撞器的transform
	public Transform GetTriggerTransform(Transform myParent)
	{
		int index = -1;
		for (int i = 0; i < allItem.Length; i++)
		{
			// allItem and colliderList are parallel arrays: the group found at index i in allItem
			// uses colliderList[i].
			if (allItem[i].name == myParent.name)
			{
				index = i;
				return colliderList[index].transform;
			}
		}
		return null;
	}

	public override TaskStatus OnUpdate(){
		if (_itemIndex == _successCount)
		{
			_status = TaskStatus.Success;
		}
		return _status;
	}

	public override void OnEnd(){
		for (int i = 0; i < allItem.Length; i++)
		{
			for (int j = 0; j < allItem[i].childCount; j++)
			{
				GameObject childGo = allItem[i].GetChild(j).gameObject;
				MyEventTrigger eventTrigger = null;
				eventTrigger = childGo.GetComponent<MyEventTrigger>();
				// Relies on each child still having the MyEventTrigger added in OnStart.
				eventTrigger.RemoveListener();
			}
		}
	}
}
