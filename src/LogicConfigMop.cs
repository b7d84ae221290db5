/*
 * Runs the step where the player drags a mop head onto its marked spot. Awake registers the begin,
 * drag and end callbacks on every MopHeadInterface under ConfigMop/MopHead, and copies the main
 * camera's pose and projection onto the top camera. During a drag, the head follows raycast hits
 * on the drag layers. When the ray hits the head's own reference transform, CheckTrigger snaps the
 * head there, turns off all further dragging and builds a short behaviour tree. Update then ticks
 * that tree until it reports Success; after that, handleSuccess stays true and the tree is no
 * longer ticked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class LogicConfigMop : MonoBehaviour
{
	public static LogicConfigMop Instance = null;
	[HideInInspector]
	public bool handleSuccess = false;

	private MopFloorTaskInfo mopTaskInfo;

	/// <summary>
	/// The head being dragged right now. It is null between drags, and while it is null
	/// OnDragMopHead does nothing.
	/// </summary>
	private MopHeadInterface curMopHeadInterface = null;

	private List<MopHeadInterface> mopHeadInterfaceList = new List<MopHeadInterface>();

	/// <summary>
	/// World position the head had when its drag began, restored when a drag is released without
	/// snapping.
	/// </summary>
	private Vector3 oldMopHeadPos = Vector3.zero;

	/// <summary>
	/// Stays null until a successful snap calls CreateBTree, so Update has nothing to tick before
	/// then.
	/// </summary>
	private MyBehaviorTree bTree;
	void Awake()
	{
		Instance = this;

		mopTaskInfo = MopFloorTaskInfo.Instance;

		mopTaskInfo.mopTran.gameObject.SetActive(true);

		Transform mopHeadTran = mopTaskInfo.transform.Find("ConfigMop/MopHead");
		mopHeadTran.gameObject.SetActive(true);
		MopHeadInterface[] mopHeadInterfaceArr = mopHeadTran.GetComponentsInChildren<MopHeadInterface>();
		for (int i = 0; i < mopHeadInterfaceArr.Length; i++)
		{
			mopHeadInterfaceArr[i].SetDragHandler(OnBeginDragMopHead, OnDragMopHead, OnEndDragMopHead);
			mopHeadInterfaceList.Add(mopHeadInterfaceArr[i]);
		}

		// Touches are limited to the UI 3D layers while this step lives; OnDestroy sets the mask
		// back to NullMask.
		Utility.SetTouchMask(Camera.main, LayerInfo.UI3dLayerMask);
		
		mopTaskInfo.topCamera.transform.position = Camera.main.transform.position;
		mopTaskInfo.topCamera.transform.rotation = Camera.main.transform.rotation;
		mopTaskInfo.topCamera.transform.localScale = ScaleAction.GetLocalEndScale(
			mopTaskInfo.topCamera.transform, Camera.main.transform.lossyScale);

		// Projection settings are copied along with the pose, so the top camera frames the scene
		// with the same perspective as the main camera.
		mopTaskInfo.topCamera.orthographic = false;
		mopTaskInfo.topCamera.fieldOfView = Camera.main.fieldOfView;
		mopTaskInfo.topCamera.nearClipPlane = Camera.main.nearClipPlane;
		mopTaskInfo.topCamera.farClipPlane = Camera.main.farClipPlane;

		mopTaskInfo.transform.Find("ConfigMop/Home_Tuobatong01").gameObject.SetActive(true);
	}
	void OnDestroy()
	{
		Instance = null;
		Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);

		Transform dragPlaneTran = mopTaskInfo.transform.Find("ConfigMop/DragPlane");
		dragPlaneTran.gameObject.SetActive(false);
	}
	public void OnBeginDragMopHead(GameObject obj, PointerEventData data,
		GameObject interObj)
	{
        // The dragged object is put on the top camera's layer for the whole drag; OnEndDragMopHead
        // or a successful snap returns it to UI3dLayer.
        interObj.layer = LayerInfo.TopCameraLayer;
		curMopHeadInterface = obj.GetComponent<MopHeadInterface>();
		if (curMopHeadInterface)
		{
			// Shows the head's reference transform; CheckTrigger snaps the head only when the drag
			// ray hits that transform.
			curMopHeadInterface.referenceTran.gameObject.SetActive(true);
			oldMopHeadPos = obj.transform.position;
		}
    }
	
	public void OnDragMopHead(GameObject obj, PointerEventData data,
		GameObject interObj)
	{
		if (curMopHeadInterface)
		{
			Ray ray = Camera.main.ScreenPointToRay(data.position);
			RaycastHit hitInfo;
			if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, LayerInfo.DragLayerMask))
			{
				curMopHeadInterface.transform.position = hitInfo.point;

				CheckTrigger(hitInfo, interObj);
			}
		}
	}

	private void CreateBTree()
	{
		bTree = new MyBehaviorTree(string.Empty);
		SequenceNode rootNode = new SequenceNode(bTree, string.Empty);

		ActionNode dunBuShowNode = new ActionNode(bTree, null, null);
		dunBuShowNode.SetStartHandler(delegate (ActionNode node, object args) {
			Transform dunBuTran = mopTaskInfo.transform.Find("ConfigMop/Home_DunBuInfo");
			mopTaskInfo.mopTran.localPosition = dunBuTran.localPosition;
			mopTaskInfo.mopTran.localEulerAngles = dunBuTran.localEulerAngles;
			mopTaskInfo.mopTran.localScale = dunBuTran.localScale;
		});
		rootNode.AddNode(dunBuShowNode);

		//墩布选择旋转
		RotateAction rotateAct = new RotateAction(bTree, mopTaskInfo.mopTran,
			mopTaskInfo.mopTran.eulerAngles, mopTaskInfo.mopTran.eulerAngles, 2f);
		rotateAct.SetStartHandler(delegate (ActionNode node, object args) {
			// Angles are read again here because the previous node has just moved the mop, and the
			// constructor values were captured before that move. Adding 359 to y gives almost a
			// full turn: a mop at y 20 spins towards y 379.
			rotateAct.startAngle = mopTaskInfo.mopTran.eulerAngles;
			rotateAct.endAngle = mopTaskInfo.mopTran.eulerAngles;
			rotateAct.endAngle.y += 359;

			Transform particleTran = mopTaskInfo.transform.Find("ConfigMop/Home_DunBu/ParticleSystem");
			particleTran.gameObject.SetActive(true);
			particleTran.GetComponent<ParticleSystem>().Play();

			EffectSound.PlaySound(SoundName.share_starflash, false);
		});
		rotateAct.SetEndHandler(delegate (ActionNode node, object args) {
			Transform particleTran = mopTaskInfo.transform.Find("ConfigMop/Home_DunBu/ParticleSystem");
			particleTran.GetComponent<ParticleSystem>().Clear();
			particleTran.GetComponent<ParticleSystem>().Stop();
		});
		rootNode.AddNode(rotateAct);

		WaitTimeAction waitTimeAction = new WaitTimeAction(bTree, 0.5f);
		rootNode.AddNode(waitTimeAction);

		bTree.SetRootNode(rootNode);
	}

	public void OnEndDragMopHead(GameObject obj, PointerEventData data, 
		GameObject interObj)
	{
		interObj.layer = LayerInfo.UI3dLayer;
		curMopHeadInterface.transform.position = oldMopHeadPos;
		curMopHeadInterface.referenceTran.gameObject.SetActive(false);
		curMopHeadInterface = null;
		oldMopHeadPos = Vector3.zero;
	}

	void Update()
	{
		if (!handleSuccess)
		{
			if (bTree != null)
			{
				BTreeState state = bTree.Update();
				if (state == BTreeState.Success)
				{
					handleSuccess = true;
				}
			}
		}
	}

	private void CheckTrigger(RaycastHit hitInfo, GameObject interObj)
	{
		if (hitInfo.transform == curMopHeadInterface.referenceTran)
		{
			EffectSound.PlaySound(SoundName.tasktuodisound_xcqok, false);


			// The head is reparented under its reference's parent and takes the reference's local
			// position, rotation and scale, so it sits exactly on the marker.
			curMopHeadInterface.transform.SetParent(curMopHeadInterface.referenceTran.parent);
			curMopHeadInterface.transform.localPosition = curMopHeadInterface.referenceTran.localPosition;
			curMopHeadInterface.transform.localRotation = curMopHeadInterface.referenceTran.localRotation;
			curMopHeadInterface.transform.localScale = curMopHeadInterface.referenceTran.localScale;

			//设置 拖拽墩布头的事件 为null 
			foreach(var item in mopHeadInterfaceList)
			{
				item.SetDragHandler(null, null, null);
				item.referenceTran.gameObject.SetActive(false);
				// After the reparenting above, the snapped head shares its reference's parent, so
				// it stays visible and only its MopHeadInterface component is destroyed. A head
				// whose parent differs from its reference's parent is hidden instead.
				if(item.referenceTran.parent != item.transform.parent)
				{
					item.gameObject.SetActive(false);
				}
				else
				{
					Destroy(item);
				}
			}

			//墩布头  交互时旋转效果

			this.CreateBTree();
            curMopHeadInterface.referenceTran.gameObject.SetActive(false);
			curMopHeadInterface = null;
			oldMopHeadPos = Vector3.zero;

            interObj.layer = LayerInfo.UI3dLayer;
		}
	}
}
