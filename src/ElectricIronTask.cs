/*
 * Builds the behavior trees for the electric iron scene: a scripted run of waits, camera moves,
 * voice lines and animations, broken by interactive nodes where the player clicks the iron's
 * switch, plays the cloth-pulling game, clicks the plug and drags one of three tools onto the
 * fire. CreateElectricIronTask and CreateElectricIronStroyTask each return a two-step tree. The
 * first step instantiates the ElectricIronTaskInfo prefab. The second builds one internal sequence
 * from ElectricIronTaskInfo.Instance and ticks it until it finishes. The nested ActionNode
 * subclasses pass state to each other through that shared ElectricIronTaskInfo; for example,
 * isMarch set by a tool ends UIAriseTool. Interactive nodes raise the touch mask and object layers
 * in OnStart and lower them in OnEnd, so each relies on that start/end pairing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static factory for the scene's trees, plus the nested ActionNode subclasses that handle its
/// player input; the outer class keeps no fields of its own.
/// </summary>
public class ElectricIronTask
{
	/// <summary>
	/// 创建电熨斗任务场景本身
	/// </summary>
	public static ParentNode CreateElectricIronInternalTask(MyBehaviorTree bTree, ElectricIronTaskInfo clothTaskInfo)
	{
		// Root sequence for the whole scene; each beat below is appended in playback order, so
		// moving an AddNode call moves that beat in the scene.
		SequenceNode rootNode = new SequenceNode(bTree);
		// Animator state that the Z_AnimatorPlay calls cross-fade back to once their one-off clip
		// has run its length.
		string defaultState = "daijizhayan";
		// The task object's own AudioSource later carries the looping fire sound; the three tool
		// nodes stop it through GetComponent on the same object.
		AudioSource audio = clothTaskInfo.GetComponent<AudioSource>();
		//桌子上挂钟的声音
		AudioSource clockAudio = clothTaskInfo.DATOU_KTTING.AddComponent<AudioSource>();
		// Shared by several closures: DaXiao is raised 2 s after the view switch, cleared by the
		// switch click together with raising Deng, and the Animator is disabled after the
		// following 3 s wait.
		Animator aniDianYunDou = clothTaskInfo.electricIron.GetComponent<Animator>();
		// After 2 s, play the opening line and hide TRACOLLIDER; the tools test drops against its
		// name, and ClickPullUpPlug turns it back on in OnEnd.
		Z_WaitTime(bTree, rootNode, 2f, (ActionNode node, object args) =>
		{
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing01);
			clothTaskInfo.TRACOLLIDER.gameObject.SetActive(false);
		});
		Z_WaitTime(bTree, rootNode, 4f);
		// Turns DATOU_WOSHI toward camera point A; the forward vector starts as zero and is filled
		// in only by the start handler, so it uses positions from when the node actually starts.
		ForwardAction playerRotateNode = new ForwardAction(bTree, clothTaskInfo.DATOU_WOSHI.transform, Vector3.zero, 1.2f);
		playerRotateNode.SetStartHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
			// Flattening y keeps the turn horizontal: an offset of (3, 2, 4) becomes (3, 0, 4), so
			// the character yaws without tilting.
			Vector3 dir = (clothTaskInfo.cameraPos_A.transform.position - clothTaskInfo.DATOU_WOSHI.transform.position);
			dir.y = 0f;
			playerRotateNode.forward = dir;
		});
		// Walk animation plays during the turn; the end handler returns the character to its idle
		// state.
		playerRotateNode.SetEndHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
		});
		rootNode.AddNode(playerRotateNode);

		// The three waits start together: the bubble shows at 2 s, the voice line starts at 3 s
		// and the bubble hides at 4 s, so the parallel node lasts at least 4 s.
		ParallelAndNode parallelDubNode = new ParallelAndNode(bTree);
		Z_WaitTime(bTree, parallelDubNode, 2f, (ActionNode node, object args) =>
		{
			clothTaskInfo.bubbleIamge.gameObject.SetActive(true);
		});
		Z_WaitTime(bTree, parallelDubNode, 3f, (ActionNode node, object args) =>
		{
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing02, clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>());
			// Runs inside the 3 s end handler, so this animation node is appended to
			// parallelDubNode while that node is already running.
			Z_AnimatorPlay(bTree, parallelDubNode, clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>(), DaTouErZiAnim.XiuXianDaiJi,
					  defaultState);
		});
		Z_WaitTime(bTree, parallelDubNode, 4f, (ActionNode node, object args) =>
		{
			clothTaskInfo.bubbleIamge.gameObject.SetActive(false);
		});
		rootNode.AddNode(parallelDubNode);
		// One-second gap between the dialogue and the view transition.
		WaitTimeAction waitMoment01 = new WaitTimeAction(bTree, 1f);
		rootNode.AddNode(waitMoment01);

		// The update handler stays Running while UISwitchView reports a transition playing, so the
		// sequence does not reach the switch click until the view change is over.
		ActionNode showElecPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showElecPanel.SetStartHandler((ActionNode node, object args) =>
		{
			// Hides the bubble again in case it is still shown when the transition starts.
			clothTaskInfo.bubbleIamge.gameObject.SetActive(false);
			// The ShowView callback switches to CameraB, loads its settings into miniCamera and
			// reveals the cloth, iron and plug; DaXiao on the iron Animator is raised 2 s after
			// that.
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
				//布
				clothTaskInfo.drapeClothe.SetActive(true);
				//电熨斗
				clothTaskInfo.electricIron.SetActive(true);
				//插头
				clothTaskInfo.plug.SetActive(true);
				LeanTween.delayedCall(2f, () =>
				{
					aniDianYunDou.SetBool("DaXiao", true);
				});
			});
		});
		rootNode.AddNode(showElecPanel);
		//点击电熨斗开关
		ElectricIronActivate clickElecPanel = new ElectricIronActivate(bTree, clothTaskInfo);
		rootNode.AddNode(clickElecPanel);
		// The 3 s after the click let the Deng state play; the end handler then clears it,
		// disables the iron Animator, plays the beep, swaps the lamp material and turns the iron
		// to 180 degrees about Y starting 0.9 s later.
		WaitTimeAction openElecPanelTime = new WaitTimeAction(bTree, 3f);
		openElecPanelTime.SetEndHandler((ActionNode node, object args) =>
		{
			//检查完毕后开启电熨斗按钮
			aniDianYunDou.SetBool("Deng", false);
			aniDianYunDou.enabled = false;
			AudioClip clip = SoundName.CreateAudioClip(SoundName.diDi);
			AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
			//电熨斗指示灯
			clothTaskInfo.electricIronLamp.GetComponent<MeshRenderer>().material = clothTaskInfo.electricIronMaterial;
			LeanTween.delayedCall(0.9f, () =>
			{
				LeanTween.rotateY(clothTaskInfo.electricIron, 180f, 1f);
			});
		});
		rootNode.AddNode(openElecPanelTime);
		WaitTimeAction nullMoment = new WaitTimeAction(bTree, 1f);
		rootNode.AddNode(nullMoment);

		//镜头移动
		ParallelAndNode moveAndRotateCameraNode = new ParallelAndNode(bTree);
		// The camera path runs from cameraPos_B to cameraPos_C with linear easing while
		// RotateAction blends between the same two points' Euler angles; both are given 2 s.
		MoveAction moveNode = new MoveAction(bTree, Camera.main.transform, new Vector3[]{clothTaskInfo.cameraPos_B.position, clothTaskInfo.cameraPos_C.position},
			2f, null, LeanTweenType.linear);
		moveAndRotateCameraNode.AddNode(moveNode);
		RotateAction rotateNode = new RotateAction(bTree, Camera.main.transform, clothTaskInfo.cameraPos_B.eulerAngles, clothTaskInfo.cameraPos_C.eulerAngles, 2.0f);
		// Once the rotation ends, CameraC settings go to miniCamera and audioDrag is given the
		// looping ironing clip; playOnAwake is off and nothing here calls Play, so the clip waits
		// for whatever starts it during the mini-game.
		rotateNode.SetEndHandler((ActionNode node, object args) =>
		{
			CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
			cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
			clothTaskInfo.audioDrag.clip = SoundName.CreateAudioClip(SoundName.dianYunDou_Yunyifu);
			clothTaskInfo.audioDrag.playOnAwake = false;
			clothTaskInfo.audioDrag.loop = true;
		});
		moveAndRotateCameraNode.AddNode(rotateNode);
		rootNode.AddNode(moveAndRotateCameraNode);
		//拉扯布的小游戏部分
		DrawElectricIronSlide drawDevice = new DrawElectricIronSlide(bTree, clothTaskInfo);
		rootNode.AddNode(drawDevice);
		// ActionNode with only a start handler: slides the iron to clickPointBase's first child
		// over 1 s and clears audioDrag's clip so the ironing loop cannot replay.
		ActionNode anotherNode = new ActionNode(bTree);
		anotherNode.SetStartHandler((ActionNode node, object args) =>
		{
			//使用完电熨斗后往前滑动
			LeanTween.move(clothTaskInfo.electricIron, clothTaskInfo.clickPointBase.transform.GetChild(0), 1f);
			clothTaskInfo.audioDrag.clip = null;
		});
		rootNode.AddNode(anotherNode);
		// The 2 s wait covers the 1 s slide started just before.
		WaitTimeAction singleNode = new WaitTimeAction(bTree, 2f);
		rootNode.AddNode(singleNode);

		// Second camera move, from cameraPos_C back out to cameraPos_B1, with the same 2 s linear
		// move and parallel rotation.
		ParallelAndNode moveAndRotateCameraNode1 = new ParallelAndNode(bTree);
		MoveAction moveNode1 = new MoveAction(bTree, Camera.main.transform, new Vector3[]{clothTaskInfo.cameraPos_C.position, clothTaskInfo.cameraPos_B1.position},
			2f, null, LeanTweenType.linear);
		moveAndRotateCameraNode1.AddNode(moveNode1);
		RotateAction rotateNode1 = new RotateAction(bTree, Camera.main.transform, clothTaskInfo.cameraPos_C.eulerAngles, clothTaskInfo.cameraPos_B1.eulerAngles,
			2.0f);
		moveAndRotateCameraNode1.AddNode(rotateNode1);
		rootNode.AddNode(moveAndRotateCameraNode1);
		{
			// Two 1 s waits; the second ends by starting DATOU_TANGYIBAN's walk, its turn to -180
			// degrees about Y over 1.5 s and the third voice line.
			WaitTimeAction nullMoment1 = new WaitTimeAction(bTree, 1f);
			rootNode.AddNode(nullMoment1);
			Animator playerAni = clothTaskInfo.DATOU_TANGYIBAN.GetComponent<Animator>();
			WaitTimeAction _nullMssdoment = new WaitTimeAction(bTree, 1f);
			_nullMssdoment.SetEndHandler((ActionNode node, object args) =>
			{
				playerAni.Play(DaTouErZiAnim.XingZou);
				LeanTween.rotateY(clothTaskInfo.DATOU_TANGYIBAN, -180, 1.5f);
				Z_AudioSourcePlay(SoundName.dianYunDou_JuQing03);
			});
			rootNode.AddNode(_nullMssdoment);
		}
		// Matches the 1.5 s turn, so the path walk starts once the character faces the path.
		WaitTimeAction nullMoment2 = new WaitTimeAction(bTree, 1.5f);
		rootNode.AddNode(nullMoment2);
		// Walks DATOU_TANGYIBAN along the points from movePositions.GetPathArr().
		MoveForwardAction DaTouAction = new MoveForwardAction(bTree, clothTaskInfo.DATOU_TANGYIBAN.transform, clothTaskInfo.movePositions.GetPathArr(), 0.5f);
		rootNode.AddNode(DaTouAction);

		// Same wait-for-transition pattern; the callback switches to CameraD and hides
		// DATOU_TANGYIBAN and yunDouEff_01, both of which DrawElectricIronSlide activated.
		ActionNode showFaristPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showFaristPanel.SetStartHandler((ActionNode node, object args) =>
		{
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				clothTaskInfo.DATOU_TANGYIBAN.SetActive(false);
				clothTaskInfo.yunDouEff_01.SetActive(false);
			});
		});
		rootNode.AddNode(showFaristPanel);
		//开启响的闹钟
		Z_WaitTime(bTree, rootNode, 0.5f, (ActionNode node, object args) =>
		{
			LeanTween.moveX(clothTaskInfo.shiZhong, -1.02f, 1f);
			AudioClip clip = SoundName.CreateAudioClip(SoundName.zhongbiao);
			clockAudio.clip = clip;
			clockAudio.loop = true;
			clockAudio.Play();
		});

		// Nested sequence holding the living-room dialogue, added to the root as one step so it
		// runs to its end before the fire view.
		SequenceNode sequenceNode = new SequenceNode(bTree);
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing04, clothTaskInfo.XIAOMING_KTTING.GetComponent<Animator>());
		});
		Z_AnimatorPlay(
			bTree,
			sequenceNode,
			clothTaskInfo.XIAOMING_KTTING.GetComponent<Animator>(),
			"xiuxiandaiji",
			defaultState);
		// Shows the living-room smoke effect before DATOU_KTTING's reply.
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			clothTaskInfo.baiYan_keTingEff.SetActive(true);
		});

		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing05);
		});
		Z_AnimatorPlay(
			bTree,
			sequenceNode,
			clothTaskInfo.DATOU_KTTING.GetComponent<Animator>(),
			DaTouErZiAnim.ShuoHua,
			defaultState);
		// Ends the alarm: shiZhong slides back to x 0.6 and the looping clock audio stops.
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			//停止响闹钟
			LeanTween.moveX(clothTaskInfo.shiZhong, 0.6f, 1f);
			clockAudio.Stop();
		});
		Z_WaitTime(bTree, sequenceNode, 1.5f);
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing06);
		});

		Z_AnimatorPlay(
			bTree,
			sequenceNode,
			clothTaskInfo.DATOU_KTTING.GetComponent<Animator>(),
			DaTouErZiAnim.Naotou,
			defaultState);
		Z_WaitTime(bTree, sequenceNode, 3f);

		rootNode.AddNode(sequenceNode);

		// Fire view: waits for the transition; the callback switches to CameraE, stops the clock
		// again, shows yunDouEff_02 and swaps zhuWo's texture to zhuWo_zang.
		ActionNode showLastPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showLastPanel.SetStartHandler((ActionNode node, object args) =>
		{
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraE").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
				//停止闹钟,开始起火
				clockAudio.Stop();
				// yunDouEff_02 stays visible until a tool's delayed callback hides it.
				clothTaskInfo.yunDouEff_02.SetActive(true);

				// The fire loop starts 0.8 s after the view callback, on the same AudioSource the
				// tools later stop.
				LeanTween.delayedCall(0.8f, () =>
				{
					AudioClip clip1 = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
					audio.clip = clip1;
					audio.loop = true;
					audio.Play();
				});
				clothTaskInfo.zhuWo.material.mainTexture = clothTaskInfo.zhuWo_zang;
			});
		});
		rootNode.AddNode(showLastPanel);
		//点击电源拔掉
		ClickPullUpPlug pullPlug = new ClickPullUpPlug(bTree, clothTaskInfo);
		rootNode.AddNode(pullPlug);
		// Half a second after the plug is pulled, the tool box slides to uiUitlEnd's local
		// position with a bouncing ease.
		WaitTimeAction waitMoment = new WaitTimeAction(bTree, 0.5f);
		waitMoment.SetEndHandler((ActionNode node, object args) =>
		{
			//弹出工具盒
			LeanTween.move(clothTaskInfo.uiUitl, clothTaskInfo.uiUitlEnd.localPosition, 1f).setEase(LeanTweenType.easeInOutBounce);
		});
		rootNode.AddNode(waitMoment);
		// Waits until a chosen tool has hit the fire target (isMarch) or putToolGoOk is set.
		UIAriseTool uiTool = new UIAriseTool(bTree, clothTaskInfo);
		rootNode.AddNode(uiTool);
		// 5 s is longer than each tool's last delayed callback (2 s for the blanket, 3.5 s for the
		// extinguisher and bucket), so their cleanup has run before the next step.
		Z_WaitTime(bTree, rootNode, 5f);
		WaitTimeAction nullMoment3 = new WaitTimeAction(bTree, 1f);
		// RecoverToolLayer runs at the start of this wait, after the tool step is over.
		nullMoment3.SetStartHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.RecoverToolLayer();
		});
		rootNode.AddNode(nullMoment3);

		// End view: the callback switches to CameraF, swaps the lying character for the two end
		// characters, hides the tool root and the bed.
		ActionNode showObjectEndPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showObjectEndPanel.SetStartHandler((ActionNode node, object args) =>
		{
			//工具放回原处,插头放回插座
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraF").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				clothTaskInfo.DATOU_WOSHI.SetActive(false);
				clothTaskInfo.DATOUBABA_END.SetActive(true);
				clothTaskInfo.DATOU_END.SetActive(true);
				clothTaskInfo.MIEHUOQI.transform.parent.gameObject.SetActive(false);
				clothTaskInfo.bed.SetActive(false);
				// Only entries that are active are turned off; inactive ones are left alone.
				for (int i = 0; i < clothTaskInfo.toolDragGhost.Length; i++)
				{
					if (clothTaskInfo.toolDragGhost[i].gameObject.activeSelf)
					{
						clothTaskInfo.toolDragGhost[i].gameObject.SetActive(false);
					}
				}
			});
		});
		rootNode.AddNode(showObjectEndPanel);

		Z_WaitTime(bTree, rootNode, 1.5f, (ActionNode node, object args) =>
		{
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing08, clothTaskInfo.DATOU_END.GetComponent<Animator>());
		});
		Z_AnimatorPlay(
			bTree,
			rootNode,
			clothTaskInfo.DATOU_END.GetComponent<Animator>(),
			DaTouErZiAnim.Wulian,
			defaultState);
		Z_WaitTime(bTree, rootNode, 6.2f);
		ParallelAndNode endPlayNode = new ParallelAndNode(bTree);
		Z_AddToNode(bTree, endPlayNode, (ActionNode node, object args) =>
		{
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing09, clothTaskInfo.DATOUBABA_END.GetComponent<Animator>());
		});

		Z_AnimatorPlay(
			bTree,
			endPlayNode,
			clothTaskInfo.DATOUBABA_END.GetComponent<Animator>(),
			"Motou",
			defaultState);
		rootNode.AddNode(endPlayNode);
		Z_WaitTime(bTree, rootNode, 0.5f, (ActionNode node, object args) =>
		{
			//task处理
			clothTaskInfo.transform.Find("ToolPosRoot").gameObject.SetActive(false);
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing10, clothTaskInfo.DATOUBABA_END.GetComponent<Animator>());
		});



		// These two steps go through TaskMethod's own helpers and are appended straight onto
		// rootNode, after everything above.
		TaskMethod.GetInstance().Z_WaitTime(bTree, rootNode, 4.5f);
		TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree, rootNode, clothTaskInfo.DATOU_END.GetComponent<Animator>(),
														SoundName.dianYunDou_Wozhidaole);
		WaitTimeAction nullMoment4 = new WaitTimeAction(bTree, 1.2f);
		rootNode.AddNode(nullMoment4);
		// The caller ticks this sequence through its Update; nothing here starts it.
		return rootNode;
	}

	/// <summary>
	/// 创建衣服熨烫任务
	/// </summary>
	public static MyBehaviorTree CreateElectricIronTask()
	{
		//摄像机　
		CameraViewInfo cameraAObj = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
		// The scene starts from CameraA with touches masked off; interactive nodes turn the mask
		// on only while they wait for input.
		CameraViewInfo.SwitchSceneView(cameraAObj);
		Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
		MyBehaviorTree bTree = new MyBehaviorTree();


		// Outer sequence of two steps: load the task prefab, then build and run the internal task.
		SequenceNode bTreeNode = new SequenceNode(bTree);

		// Start handler only, so this step does its work when it starts.
		ActionNode rootSubNode = new ActionNode(bTree);
		rootSubNode.SetStartHandler((ActionNode node, object args) =>
		{
			//构建游戏任务信息
			string taskInfoName = "ElectricIronTaskInfo";
			string path = "Task/ElectricIron/" + taskInfoName;
			GameObject pathInst = null;
			// One path and a one-element Type array whose only entry is null; the callback casts
			// the first result to GameObject and instantiates it.
			LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] {path}, new System.Type[1], (UnityEngine.Object[] resObjArr) =>
			{
				GameObject obj = (GameObject)resObjArr[0];
				pathInst = Object.Instantiate(obj);
			});
			// Relies on the load callback having run before LoadAssetSync returns; pathInst is
			// only assigned inside it.
			pathInst.name = taskInfoName;
			//构建完毕
		});
		bTreeNode.AddNode(rootSubNode);


		// The update handler casts args to ParentNode and returns that node's Update result, so
		// this step lasts exactly as long as the internal sequence.
		ActionNode stepNode = new ActionNode(bTree, (ActionNode node, object args) =>
		{
			ParentNode currentNode = args as ParentNode;
			return currentNode.Update();
		});
		// The internal tree is built in the start handler rather than up front, so
		// ElectricIronTaskInfo.Instance is read only after the loader step has run; the result
		// goes into actionArgs for the update handler.
		stepNode.SetStartHandler((ActionNode node, object args) =>
		{
			ParentNode result = ElectricIronTask.CreateElectricIronInternalTask(bTree, ElectricIronTaskInfo.Instance);
			node.actionArgs = result;
		});
		bTreeNode.AddNode(stepNode);

		// The start handler begins the other-room music and the complete handler stops it,
		// whatever the final state.
		bTree.SetRootNode(bTreeNode);
		bTree.AddStartHandler((MyBehaviorTree tree) =>
		{
			EffectSound.PlaySound(SoundName.otherroommusic, true);
		});
		bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) =>
		{
			EffectSound.StopSound(SoundName.otherroommusic);
		});
		return bTree;
	}

	#region  通用代码块
	/// <summary>
	/// Appends a timed wait to parentNode; act, which may be null, is set as its end handler, so it
	/// fires when the time is up. Returns parentNode so calls can target the same parent.
	/// </summary>
	public static ParentNode Z_WaitTime(MyBehaviorTree bTee, ParentNode parentNode, float timer, ActionNode.ActionNodeHandler act = null)
	{
		WaitTimeAction throwTime = new WaitTimeAction(bTee, timer);
		throwTime.SetEndHandler(act);
		parentNode.AddNode(throwTime);
		return parentNode;
	}
	/// <summary>
	/// Loads the clip by name and plays it as a one-shot at the main camera's position, with no
	/// AudioSource kept for stopping it.
	/// </summary>
	public static void Z_AudioSourcePlay(string audioName)
	{
		AudioClip clip = SoundName.CreateAudioClip(audioName);
		AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
	}
	/// <summary>
	/// Appends an ActionNode with act as its start handler and no update handler.
	/// </summary>
	public static ParentNode Z_AddToNode(MyBehaviorTree bTree, ParentNode parentNode, ActionNode.ActionNodeHandler act)
	{
		ActionNode action = new ActionNode(bTree);
		action.SetStartHandler(act);
		parentNode.AddNode(action);
		return parentNode;
	}
	/// <summary>
	/// Appends a wait that plays aniName and lasts the clip's length minus timer, then cross-fades
	/// to aniClipName if one is given.
	/// </summary>
	public static ParentNode Z_AnimatorPlay(MyBehaviorTree bTree, ParentNode parentNode, Animator ani, string aniName, string aniClipName = null, float timer = 0.0f)
	{
		//创建一个事件
		WaitTimeAction waitTimeNode = new WaitTimeAction(bTree, 1f);
		// The length is looked up when the node starts, not when it is built, and replaces the
		// wait time passed to the constructor.
		waitTimeNode.SetStartHandler((ActionNode node, object args) =>
		{
			AnimationClip cc = Utility.GetAnimatorClip(ani, aniName);
			// For a 2.5 s clip and timer 0 the wait is 2.5 s; with timer 0.5 the cross-fade starts
			// 0.5 s early, at 2.0 s.
			waitTimeNode.time = cc.length - timer;
			ani.Play(aniName);
		});
		waitTimeNode.SetEndHandler((ActionNode node, object args) =>
		{
			// With no aniClipName the Animator is left in whatever state the clip ends in.
			if (aniClipName != null)
			{
				ani.CrossFade(aniClipName, 0.1f);
			}
		});
		parentNode.AddNode(waitTimeNode);
		return parentNode;
	}
	#endregion

	#region  电熨斗任务

	/// <summary>
	/// 初始化插头选择状态
	/// </summary>
	class ElectricIronActivate : ActionNode
	{
		/// <summary>
		/// Shared task info; the iron object's EventInterface and Animator are read through it.
		/// </summary>
		public ElectricIronTaskInfo electricIronInfo;//电熨斗基本信息
		private string DIANYUNDOU;
		/// <summary>
		/// Set by the click handler and read in OnUpdate; it is never reset, so a second run of the
		/// same instance ends on its first update.
		/// </summary>
		private bool isOver;

		public ElectricIronActivate(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{
			electricIronInfo = info;
			DIANYUNDOU = "dianyundou";
		}

		/// <summary>
		/// Opens touches to the interactive mask and moves the iron and its direct children to
		/// layer 11; grandchildren keep their layer.
		/// </summary>
		protected override void OnStart()
		{
			Utility.SetTouchMask(Camera.main, LayerInfo.InteractLayerMask);
			electricIronInfo.electricIron.layer = 11;
			for (int i = 0; i < electricIronInfo.electricIron.transform.childCount; i++)
			{
				electricIronInfo.electricIron.transform.GetChild(i).gameObject.layer = 11;
			}
			// Hooks the click handler on the iron's EventInterface; OnEnd passes null to unhook
			// it.
			SetElectricIronClickEvent(OnPointerClickEvent);
		}

		/// <summary>
		/// Puts the mask back to none and sets the iron and direct children to layer 0, whatever
		/// layer they had before OnStart.
		/// </summary>
		protected override void OnEnd()
		{
			SetElectricIronClickEvent(null);
			Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
			electricIronInfo.electricIron.gameObject.layer = 0;
			for (int i = 0; i < electricIronInfo.electricIron.transform.childCount; i++)
			{
				electricIronInfo.electricIron.transform.GetChild(i).gameObject.layer = 0;
			}
		}

		protected override BTreeState OnUpdate()
		{
			if (isOver)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}

		private void SetElectricIronClickEvent(EventInterface.EventHandler eventHandler)
		{
			EventInterface clickObj = electricIronInfo.electricIron.GetComponent<EventInterface>();
			clickObj.SetClickHandler(eventHandler);
		}

		/// <summary>
		/// Only a click whose pointerEnter object is named "dianyundou" counts; clicks on other
		/// parts of the iron are ignored and the node keeps Running.
		/// </summary>
		private void OnPointerClickEvent(GameObject gameObj, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			if (data.pointerEnter.gameObject.name == DIANYUNDOU)
			{
				//如果此时点击了大小开关
				isOver = true;
				AudioClip clip = SoundName.CreateAudioClip(SoundName.dianYunDouKaiGuan);
				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
				Animator animator = electricIronInfo.electricIron.GetComponent<Animator>();
				// Clears DaXiao and raises Deng on the iron Animator; the wait after this node
				// clears Deng again 3 s later.
				animator.SetBool("DaXiao", false);
				animator.SetBool("Deng", true);
			}
		}
	}

	/// <summary>
	/// --进入拉扯的小游戏
	/// </summary>
	class DrawElectricIronSlide : ActionNode
	{
		/// <summary>
		/// Shared task info; the mini-game's outcome is read from ElectricIronTaskDraw.Inseans
		/// instead.
		/// </summary>
		private ElectricIronTaskInfo electricIronInfo;
		private bool isOver;
		private Animator ani;

		public DrawElectricIronSlide(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{
			electricIronInfo = info;
			// Animator on the drape cloth, taken once at construction; OnUpdate sets its stage
			// bools.
			ani = electricIronInfo.drapeClothe.GetComponent<Animator>();
		}

		/// <summary>
		/// Opens touches and sets the layers the drag game needs: the iron and its direct children
		/// to 11, drawLayerBase and yunDouLayer to 9, clickPointBase and its first three children
		/// to 12.
		/// </summary>
		protected override void OnStart()
		{
			Utility.SetTouchMask(Camera.main, LayerInfo.InteractLayerMask);
			electricIronInfo.electricIron.layer = 11;
			for (int i = 0; i < electricIronInfo.electricIron.transform.childCount; i++)
			{
				electricIronInfo.electricIron.transform.GetChild(i).gameObject.layer = 11;
			}
			electricIronInfo.drawLayerBase.layer = 9;
			electricIronInfo.yunDouLayer.layer = 9;
			// Assumes clickPointBase has at least three children.
			electricIronInfo.clickPointBase.layer = 12;
			electricIronInfo.clickPointBase.transform.GetChild(0).gameObject.layer = 12;
			electricIronInfo.clickPointBase.transform.GetChild(1).gameObject.layer = 12;
			electricIronInfo.clickPointBase.transform.GetChild(2).gameObject.layer = 12;
			// Shows DATOU_TANGYIBAN and yunDouEff_01 for the duration of the game; the later
			// CameraD view hides them again.
			electricIronInfo.DATOU_TANGYIBAN.SetActive(true);
			electricIronInfo.yunDouEff_01.SetActive(true);
		}

		protected override void OnEnd()
		{
			Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
			electricIronInfo.electricIron.layer = 0;
			for (int i = 0; i < electricIronInfo.electricIron.transform.childCount; i++)
			{
				electricIronInfo.electricIron.transform.GetChild(i).gameObject.layer = 0;
			}
			// Every layer raised in OnStart goes back to 0, and isAchieve is reset so a later run
			// of the game waits for a new finish.
			electricIronInfo.drawLayerBase.layer = 0;
			electricIronInfo.yunDouLayer.layer = 0;
			electricIronInfo.clickPointBase.layer = 0;
			electricIronInfo.clickPointBase.transform.GetChild(0).gameObject.layer = 0;
			electricIronInfo.clickPointBase.transform.GetChild(1).gameObject.layer = 0;
			electricIronInfo.clickPointBase.transform.GetChild(2).gameObject.layer = 0;
			ElectricIronTaskDraw.Inseans.isAchieve = false;
		}

		protected override BTreeState OnUpdate()
		{

			// index 1, 2 or 3 raises the matching _ping bool each tick; any other value changes
			// nothing, and the bools are never lowered here, so stages only accumulate.
			switch (ElectricIronTaskDraw.Inseans.index)
			{
				case 1:
					ani.SetBool("_ping01", true);
					break;
				case 2:
					ani.SetBool("_ping02", true);
					break;
				case 3:
					ani.SetBool("_ping03", true);
					break;
			}
			// Completion is read from the shared ElectricIronTaskDraw instance.
			if (ElectricIronTaskDraw.Inseans.isAchieve)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
	}


	/// <summary>
	/// -关闭电熨斗
	/// </summary>
	class ClickPullUpPlug : ActionNode
	{
		/// <summary>
		/// Shared task info; the plug, its parent and the click hint come from it.
		/// </summary>
		private ElectricIronTaskInfo electricIronInfo;
		private bool isOver;

		public ClickPullUpPlug(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{
			electricIronInfo = info;
		}

		protected override void OnStart()
		{
			electricIronInfo.checkGuideTouch.gameObject.SetActive(true);//点击提示
			Utility.SetTouchMask(Camera.main, LayerInfo.InteractLayerMask);
			electricIronInfo.plug.transform.parent.gameObject.layer = 11;
			electricIronInfo.plug.layer = 11;
			OnSetClickEvent(OnClickPlug);
			electricIronInfo.baiYanEff.SetActive(true);
			ElectricIronTask.Z_AudioSourcePlay(SoundName.dianYunDou_JuQing07);
		}

		/// <summary>
		/// Unhooks the click, reactivates TRACOLLIDER so the tool drags that follow can find it,
		/// and puts the plug and its parent back on layer 0.
		/// </summary>
		protected override void OnEnd()
		{
			OnSetClickEvent(null);
			electricIronInfo.TRACOLLIDER.gameObject.SetActive(true);
			electricIronInfo.plug.transform.parent.gameObject.layer = 0;
			electricIronInfo.plug.layer = 0;
		}

		protected override BTreeState OnUpdate()
		{
			if (isOver)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}

		private void OnSetClickEvent(EventInterface.EventHandler eventHandel)
		{
			// The click handler sits on the plug's parent, while the name test in OnClickPlug
			// checks the plug itself.
			EventInterface obj = electricIronInfo.plug.transform.parent.GetComponent<EventInterface>();
			obj.SetClickHandler(eventHandel);
		}

		private void OnClickPlug(GameObject gameObj, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			// Only a hit on the object named like the plug counts; a hit on its parent alone does
			// not.
			if (data.pointerEnter.gameObject.name == electricIronInfo.plug.name)
			{
				electricIronInfo.checkGuideTouch.gameObject.SetActive(false);//点击提示
				// Hides the hint and its parent so the hint does not show again.
				electricIronInfo.checkGuideTouch.parent.gameObject.SetActive(false);
				//从插座拔出
				LeanTween.move(electricIronInfo.plug, electricIronInfo.plugPos.position, 0.5f);
				electricIronInfo.plug.transform.localEulerAngles = electricIronInfo.plugPos.localEulerAngles;
				isOver = true;
				AudioClip clip = SoundName.CreateAudioClip(SoundName.diaoLuo);
				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
			}
		}
	}

	/// <summary>
	/// -检查完工具弹出界面
	/// </summary>
	class UIAriseTool : ActionNode
	{
		/// <summary>
		/// Shared task info; holds the tool box, the three tools and the isMarch and putToolGoOk
		/// flags.
		/// </summary>
		private ElectricIronTaskInfo electricIconInfo;
		/// <summary>
		/// Inner sequence that receives one tool node per button press; OnUpdate ticks it.
		/// </summary>
		SequenceNode node;

		public UIAriseTool(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{
			electricIconInfo = info;
			node = new SequenceNode(behaviorTree);
			// The three buttons are found by child index under uiUitl (child 0, then child 1, then
			// children 0 to 2), so reordering that hierarchy changes which button picks which
			// tool.
			var firstTool = electricIconInfo.uiUitl.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Button>();
			var SecondTool = electricIconInfo.uiUitl.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Button>();
			var lastTool = electricIconInfo.uiUitl.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Button>();
			// Listeners are added in the constructor, so they exist as soon as the tree is built;
			// each press activates its tool, tweens it to its point, sends the tool box back to
			// uiUitlStart, queues a tool node and plays a UI sound.
			firstTool.onClick.AddListener(() =>
			{
				electricIconInfo.MIEHUOTAN.SetActive(true);
				LeanTween.move(electricIconInfo.MIEHUOTAN, electricIconInfo.MIEHUOTAN_POINT, 1f);
				LeanTween.move(electricIconInfo.uiUitl, electricIconInfo.uiUitlStart.localPosition, 1.2f);
				FireBlanketTool fire = new FireBlanketTool(behaviorTree, electricIconInfo);
				// Each press appends another node, so pressing a second button queues a second
				// tool after the first in the inner sequence.
				node.AddNode(fire);
				ElectricIronTask.Z_AudioSourcePlay(SoundName.dianYunDou_UI01);
			});
			SecondTool.onClick.AddListener(() =>
			{
				electricIconInfo.MIEHUOQI.SetActive(true);
				LeanTween.move(electricIconInfo.MIEHUOQI, electricIconInfo.MIEHUOQI_POINT, 1f);
				LeanTween.move(electricIconInfo.uiUitl, electricIconInfo.uiUitlStart.localPosition, 1f);
				ExtinguisherTool fire = new ExtinguisherTool(behaviorTree, electricIconInfo);
				node.AddNode(fire);
				ElectricIronTask.Z_AudioSourcePlay(SoundName.dianYunDou_UI02);
			});
			lastTool.onClick.AddListener(() =>
			{
				electricIconInfo.SHUITONG.SetActive(true);
				LeanTween.move(electricIconInfo.SHUITONG, electricIconInfo.SHUITONG_POINT, 1f);
				LeanTween.move(electricIconInfo.uiUitl, electricIconInfo.uiUitlStart.localPosition, 1.2f);
				BucketTool fire = new BucketTool(behaviorTree, electricIconInfo);
				node.AddNode(fire);
				ElectricIronTask.Z_AudioSourcePlay(SoundName.dianYunDou_UI03);
			});
		}

		/// <summary>
		/// Ticks the queued tools, then reports Success once any tool has set isMarch or
		/// putToolGoOk is set.
		/// </summary>
		protected override BTreeState OnUpdate()
		{
			node.Update();
			if (electricIconInfo.isMarch || electricIconInfo.putToolGoOk)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
	}

	/// <summary>
	/// Drag node for the fire blanket: the player drags MIEHUOTAN, and dropping it over TRACOLLIDER
	/// plays its animation and ends the fire 2 s later.
	/// </summary>
	class FireBlanketTool : ActionNode
	{
		private ElectricIronTaskInfo electricIronInfo;
		private Transform toolRoot;
		private bool isOver;
		private Animator ani;


		public FireBlanketTool(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{
			electricIronInfo = info;
			// The tool root is MIEHUOQI's parent, the same root as the other two tools, and is
			// lifted to layer 11 while this node runs.
			toolRoot = electricIronInfo.MIEHUOQI.transform.parent;
			ani = electricIronInfo.MIEHUOTAN.GetComponent<Animator>();
		}

		protected override void OnStart()
		{
			toolRoot.gameObject.layer = 11;
			// Raises the tool layers through the task info; unlike the extinguisher and bucket
			// nodes, OnEnd here does not call RecoverToolLayer.
			electricIronInfo.SetToolLayer();
			SetDrawObject(_OnBeginDraw, _OnInDraw, _OnEndDraw);
		}

		protected override void OnEnd()
		{
			toolRoot.gameObject.layer = 0;
			SetDrawObject(null, null, null);
		}

		protected override BTreeState OnUpdate()
		{

			if (isOver)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}

		/// <summary>
		/// All three tool nodes hook the drag handlers on MIEHUOTAN's parent, so only one tool
		/// node's handlers are active at a time.
		/// </summary>
		private void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
		{
			EventInterface clickObj = electricIronInfo.MIEHUOTAN.transform.parent.GetComponent<EventInterface>();
			clickObj.SetDragHandler(begin, draw, end);
		}

		/// <summary>
		/// Nothing happens at drag start; the tool only follows once the drag moves.
		/// </summary>
		private void _OnBeginDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{

		}

		private void _OnInDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			//移动灭火毯
			Vector3 objectPos = Camera.main.WorldToScreenPoint(electricIronInfo.MIEHUOTAN.transform.position);
			// Keeping the object's own screen depth z makes it follow the cursor in a plane at its
			// current distance: a blanket 5 units in front of the camera stays 5 units away under
			// the pointer.
			Vector3 targetPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objectPos.z);
			Vector3 tempPos = Camera.main.ScreenToWorldPoint(targetPos);
			electricIronInfo.MIEHUOTAN.transform.position = tempPos;
			// Moves first, then tests the hit; with no object under the pointer the drag only
			// moves the blanket.
			if (data.pointerEnter == null)
			{
				return;
			}
			else if ((data.pointerEnter != null) && (data.pointerEnter.name == electricIronInfo.TRACOLLIDER.name))
			{
				// On a hit with TRACOLLIDER, the blanket tweens to miehuotan_1Pos, its child
				// Animator plays the blanket clip, and isOver and the shared isMarch both become
				// true.
				LeanTween.move(electricIronInfo.MIEHUOTAN.gameObject, electricIronInfo.miehuotan_1Pos, 0.5f);
				ani = electricIronInfo.MIEHUOTAN.transform.GetChild(0).GetComponent<Animator>();
				ani.Play("MieHuoTanAni");
				isOver = true;
				electricIronInfo.isMarch = true;
				AudioClip clip = SoundName.CreateAudioClip(SoundName.mieHuoTan);
				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
				// 2 s later the fire effect is hidden and the fire loop on the task object's
				// AudioSource is stopped.
				LeanTween.delayedCall(2f, () =>
				{
					electricIronInfo.yunDouEff_02.SetActive(false);
					electricIronInfo.GetComponent<AudioSource>().Stop();
				});
			}
		}

		private void _OnEndDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			try
			{
				// Dropped away from TRACOLLIDER, or over nothing, the blanket tweens back to
				// MIEHUOTAN_POINT; any exception is logged as a warning instead of thrown.
				if (data.pointerEnter == null || data.pointerEnter.name != electricIronInfo.TRACOLLIDER.name)
				{
					//还原
					LeanTween.move(electricIronInfo.MIEHUOTAN.gameObject, electricIronInfo.MIEHUOTAN_POINT, 0.5f);
				}
			}
			catch (System.Exception)
			{
				Debug.LogWarning("灭火毯弹出一个警告");
			}
		}
	}

	/// <summary>
	/// Drag node for the extinguisher: the same drag-to-TRACOLLIDER rule as the blanket, with a
	/// spray effect and a return to its start point.
	/// </summary>
	class ExtinguisherTool : ActionNode
	{
		private ElectricIronTaskInfo electricIronInfo;
		private Animator ani;
		private Transform toolRoot;
		private bool isOver;

		public ExtinguisherTool(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{

			electricIronInfo = info;
			// Same tool root as the other tools; OnEnd here also restores the tool layers.
			toolRoot = electricIronInfo.MIEHUOQI.transform.parent;
			ani = electricIronInfo.MIEHUOQI.GetComponent<Animator>();
		}

		protected override void OnStart()
		{
			toolRoot.gameObject.layer = 11;
			electricIronInfo.SetToolLayer();
			SetDrawObject(_OnBeginDraw, _OnInDraw, _OnEndDraw);
		}

		protected override void OnEnd()
		{
			toolRoot.gameObject.layer = 0;
			electricIronInfo.RecoverToolLayer();
			SetDrawObject(null, null, null);
		}

		protected override BTreeState OnUpdate()
		{

			if (isOver)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}

		/// <summary>
		/// ---设置拖动物体
		/// </summary>
		private void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
		{
			// Hooks onto MIEHUOTAN's parent, the same EventInterface as the blanket and bucket
			// nodes.
			EventInterface clickObj = electricIronInfo.MIEHUOTAN.transform.parent.GetComponent<EventInterface>();
			clickObj.SetDragHandler(begin, draw, end);
		}

		private void _OnBeginDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{

		}

		private void _OnInDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			//移动灭火器
			Vector3 objectPos = Camera.main.WorldToScreenPoint(electricIronInfo.MIEHUOQI.transform.position);
			// Keeps the extinguisher at its current screen depth while it follows the cursor, as
			// in the blanket drag.
			Vector3 targetPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objectPos.z);
			Vector3 tempPos = Camera.main.ScreenToWorldPoint(targetPos);
			electricIronInfo.MIEHUOQI.transform.position = tempPos;
			if (data.pointerEnter == null)
			{
				return;
			}
			else if ((data.pointerEnter != null) && (data.pointerEnter.gameObject.name == electricIronInfo.TRACOLLIDER.name))
			{
				// On a hit, the extinguisher tweens to miehuoqi_2Pos and tilts to -20 degrees
				// about Z over 0.5 s, plays its clip, and sets isOver and the shared isMarch.
				LeanTween.move(electricIronInfo.MIEHUOQI.gameObject, electricIronInfo.miehuoqi_2Pos, 0.5f);
				LeanTween.rotateZ(electricIronInfo.MIEHUOQI.gameObject, -20f, 0.5f);
				ani = electricIronInfo.MIEHUOQI.GetComponent<Animator>();
				ani.Play("MieHuoQiAni");
				isOver = true;
				electricIronInfo.isMarch = true;
				AudioClip clip = SoundName.CreateAudioClip(SoundName.mieHuoQi);
				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
				// The spray effect is visible from 0.5 s to 3.5 s after the hit, 3 s in total; at
				// 3.5 s the extinguisher straightens, returns to MIEHUOQI_POINT, and the fire
				// effect and fire sound end.
				LeanTween.delayedCall(0.5f, () =>
				{
					electricIronInfo.mieHuoQiEff.SetActive(true);
				});
				LeanTween.delayedCall(3.5f, () =>
				{
					LeanTween.rotateZ(electricIronInfo.MIEHUOQI.gameObject, 0f, 0.3f);
					LeanTween.move(electricIronInfo.MIEHUOQI.gameObject, electricIronInfo.MIEHUOQI_POINT, 0.5f);
					electricIronInfo.mieHuoQiEff.SetActive(false);
					electricIronInfo.yunDouEff_02.SetActive(false);
					electricIronInfo.GetComponent<AudioSource>().Stop();
				});
			}
		}

		/// <summary>
		/// Releasing off target sends the extinguisher back to MIEHUOQI_POINT; exceptions are only
		/// logged.
		/// </summary>
		private void _OnEndDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			try
			{
				if (data.pointerEnter == null || data.pointerEnter.gameObject.name != electricIronInfo.TRACOLLIDER.name)
				{
					//还原
					LeanTween.move(electricIronInfo.MIEHUOQI.gameObject, electricIronInfo.MIEHUOQI_POINT, 0.5f);
				}
			}
			catch (System.Exception)
			{
				Debug.LogWarning("水桶弹出一个警告");
			}
		}
	}

	/// <summary>
	/// Drag node for the bucket: the same drag rule, tipping the bucket and pouring water onto
	/// TRACOLLIDER.
	/// </summary>
	class BucketTool : ActionNode
	{
		private ElectricIronTaskInfo electricIronInfo;
		private Animator ani;
		private Transform toolRoot;
		private bool isOver;

		public BucketTool(MyBehaviorTree behaviorTree, ElectricIronTaskInfo info) : base(behaviorTree)
		{

			electricIronInfo = info;
			// Shares the tool root with the other tools; the Animator is read from SHUITONG but
			// the hit branch uses tweens and the shuiTongEff effect.
			toolRoot = electricIronInfo.MIEHUOQI.transform.parent;
			ani = electricIronInfo.SHUITONG.GetComponent<Animator>();
		}

		protected override void OnStart()
		{
			toolRoot.gameObject.layer = 11;
			electricIronInfo.SetToolLayer();
			SetDrawObject(_OnBeginDraw, _OnInDraw, _OnEndDraw);
		}

		protected override void OnEnd()
		{
			toolRoot.gameObject.layer = 0;
			electricIronInfo.RecoverToolLayer();
			SetDrawObject(null, null, null);
		}

		protected override BTreeState OnUpdate()
		{

			if (isOver)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}

		/// <summary>
		/// ---设置拖动物体
		/// </summary>
		private void SetDrawObject(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
		{
			// Also hooks onto MIEHUOTAN's parent, as the other two tool nodes do.
			EventInterface clickObj = electricIronInfo.MIEHUOTAN.transform.parent.GetComponent<EventInterface>();
			clickObj.SetDragHandler(begin, draw, end);
		}

		private void _OnBeginDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{

		}

		private void _OnInDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			//移动水桶
			Vector3 objectPos = Camera.main.WorldToScreenPoint(electricIronInfo.SHUITONG.transform.position);
			// Keeps the bucket at its current screen depth while it follows the cursor.
			Vector3 targetPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objectPos.z);
			Vector3 tempPos = Camera.main.ScreenToWorldPoint(targetPos);
			electricIronInfo.SHUITONG.transform.position = tempPos;
			if (data.pointerEnter == null)
			{
				return;
			}
			else if ((data.pointerEnter != null) && (data.pointerEnter.name == electricIronInfo.TRACOLLIDER.name))
			{
				// On a hit, the bucket tweens to shuitong_3Pos and tips to -64 degrees about X
				// over 0.5 s, and isOver and the shared isMarch become true.
				LeanTween.move(electricIronInfo.SHUITONG.gameObject, electricIronInfo.shuitong_3Pos, 0.5f);
				LeanTween.rotateX(electricIronInfo.SHUITONG.gameObject, -64f, 0.5f);
				isOver = true;
				electricIronInfo.isMarch = true;
				AudioClip clip = SoundName.CreateAudioClip(SoundName.shuiTongDaoShui);
				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
				LeanTween.delayedCall(0.5f, () =>
				{
					electricIronInfo.shuiTongEff.SetActive(true);
				});
				// 3.5 s after the hit the bucket tips back and returns home, the pour effect, the
				// fire effect and shui are hidden, and the fire sound stops.
				LeanTween.delayedCall(3.5f, () =>
				{
					LeanTween.rotateX(electricIronInfo.SHUITONG.gameObject, 0f, 0.3f);
					LeanTween.move(electricIronInfo.SHUITONG.gameObject, electricIronInfo.SHUITONG_POINT, 0.5f);
					electricIronInfo.shuiTongEff.SetActive(false);
					electricIronInfo.yunDouEff_02.SetActive(false);
					electricIronInfo.shui.SetActive(false);
					electricIronInfo.GetComponent<AudioSource>().Stop();
				});
			}
		}

		private void _OnEndDraw(GameObject gameObject, UnityEngine.EventSystems.PointerEventData data, GameObject obj)
		{
			try
			{
				// Releasing off target sends the bucket back to SHUITONG_POINT; exceptions are
				// only logged.
				if (data.pointerEnter == null || data.pointerEnter.name != electricIronInfo.TRACOLLIDER.name)
				{
					//还原
					LeanTween.move(electricIronInfo.SHUITONG.gameObject, electricIronInfo.SHUITONG_POINT, 0.5f);
				}
			}
			catch (System.Exception)
			{
				Debug.Log("灭火器弹出一个警告");
			}
		}
	}
	#endregion

	#region  剧情执行
	/// <summary>
	/// 创建电熨斗任务场景本身
	/// </summary>
	public static ParentNode CreateElectricIronInternalStroyTask(MyBehaviorTree bTree, ElectricIronTaskInfo clothTaskInfo)
	{
		// Story segment with the same beats as CreateElectricIronInternalTask from the opening
		// lines through the tool step and RecoverToolLayer, ending with a 1.2 s wait instead of
		// the end panel and closing dialogue.
		SequenceNode rootNode = new SequenceNode(bTree);
		string defaultState = "daijizhayan";
		AudioSource audio = clothTaskInfo.GetComponent<AudioSource>();
		//桌子上挂钟的声音
		AudioSource clockAudio = clothTaskInfo.DATOU_KTTING.AddComponent<AudioSource>();
		Animator aniDianYunDou = clothTaskInfo.electricIron.GetComponent<Animator>();
		// The opening wait hides TRACOLLIDER here as well; ClickPullUpPlug's OnEnd is what brings
		// it back for the tools.
		Z_WaitTime(bTree, rootNode, 2f, (ActionNode node, object args) =>
		{
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing01);
			clothTaskInfo.TRACOLLIDER.gameObject.SetActive(false);
		});
		Z_WaitTime(bTree, rootNode, 4f);
		ForwardAction playerRotateNode = new ForwardAction(bTree, clothTaskInfo.DATOU_WOSHI.transform, Vector3.zero, 1.2f);
		playerRotateNode.SetStartHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
			Vector3 dir = (clothTaskInfo.cameraPos_A.transform.position - clothTaskInfo.DATOU_WOSHI.transform.position);
			dir.y = 0f;
			playerRotateNode.forward = dir;
		});
		playerRotateNode.SetEndHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
		});
		rootNode.AddNode(playerRotateNode);

		ParallelAndNode parallelDubNode = new ParallelAndNode(bTree);
		Z_WaitTime(bTree, parallelDubNode, 2f, (ActionNode node, object args) =>
		{
			clothTaskInfo.bubbleIamge.gameObject.SetActive(true);
		});
		Z_WaitTime(bTree, parallelDubNode, 3f, (ActionNode node, object args) =>
		{
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing02, clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>());
			Z_AnimatorPlay(bTree, parallelDubNode, clothTaskInfo.DATOU_WOSHI.GetComponent<Animator>(), DaTouErZiAnim.XiuXianDaiJi,
					  defaultState);
		});
		Z_WaitTime(bTree, parallelDubNode, 4f, (ActionNode node, object args) =>
		{
			clothTaskInfo.bubbleIamge.gameObject.SetActive(false);
		});
		rootNode.AddNode(parallelDubNode);
		WaitTimeAction waitMoment01 = new WaitTimeAction(bTree, 1f);
		rootNode.AddNode(waitMoment01);

		// Waits on UISwitchView exactly as the full task does before the switch click becomes
		// reachable.
		ActionNode showElecPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showElecPanel.SetStartHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.bubbleIamge.gameObject.SetActive(false);
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
				//布
				clothTaskInfo.drapeClothe.SetActive(true);
				//电熨斗
				clothTaskInfo.electricIron.SetActive(true);
				//插头
				clothTaskInfo.plug.SetActive(true);
				LeanTween.delayedCall(2f, () =>
				{
					aniDianYunDou.SetBool("DaXiao", true);
				});
			});
		});
		rootNode.AddNode(showElecPanel);
		//点击电熨斗开关
		ElectricIronActivate clickElecPanel = new ElectricIronActivate(bTree, clothTaskInfo);
		rootNode.AddNode(clickElecPanel);
		WaitTimeAction openElecPanelTime = new WaitTimeAction(bTree, 3f);
		openElecPanelTime.SetEndHandler((ActionNode node, object args) =>
		{
			//检查完毕后开启电熨斗按钮
			aniDianYunDou.SetBool("Deng", false);
			aniDianYunDou.enabled = false;
			AudioClip clip = SoundName.CreateAudioClip(SoundName.diDi);
			AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
			//电熨斗指示灯
			clothTaskInfo.electricIronLamp.GetComponent<MeshRenderer>().material = clothTaskInfo.electricIronMaterial;
			LeanTween.delayedCall(0.9f, () =>
			{
				LeanTween.rotateY(clothTaskInfo.electricIron, 180f, 1f);
			});
		});
		rootNode.AddNode(openElecPanelTime);
		WaitTimeAction nullMoment = new WaitTimeAction(bTree, 1f);
		rootNode.AddNode(nullMoment);

		//镜头移动
		ParallelAndNode moveAndRotateCameraNode = new ParallelAndNode(bTree);
		MoveAction moveNode = new MoveAction(bTree, Camera.main.transform, new Vector3[]{clothTaskInfo.cameraPos_B.position, clothTaskInfo.cameraPos_C.position},
			2f, null, LeanTweenType.linear);
		moveAndRotateCameraNode.AddNode(moveNode);
		RotateAction rotateNode = new RotateAction(bTree, Camera.main.transform, clothTaskInfo.cameraPos_B.eulerAngles, clothTaskInfo.cameraPos_C.eulerAngles, 2.0f);
		rotateNode.SetEndHandler((ActionNode node, object args) =>
		{
			CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
			cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
			clothTaskInfo.audioDrag.clip = SoundName.CreateAudioClip(SoundName.dianYunDou_Yunyifu);
			clothTaskInfo.audioDrag.playOnAwake = false;
			clothTaskInfo.audioDrag.loop = true;
		});
		moveAndRotateCameraNode.AddNode(rotateNode);
		rootNode.AddNode(moveAndRotateCameraNode);
		//拉扯布的小游戏部分
		DrawElectricIronSlide drawDevice = new DrawElectricIronSlide(bTree, clothTaskInfo);
		rootNode.AddNode(drawDevice);
		ActionNode anotherNode = new ActionNode(bTree);
		anotherNode.SetStartHandler((ActionNode node, object args) =>
		{
			//使用完电熨斗后往前滑动
			LeanTween.move(clothTaskInfo.electricIron, clothTaskInfo.clickPointBase.transform.GetChild(0), 1f);
			clothTaskInfo.audioDrag.clip = null;
		});
		rootNode.AddNode(anotherNode);
		WaitTimeAction singleNode = new WaitTimeAction(bTree, 2f);
		rootNode.AddNode(singleNode);

		ParallelAndNode moveAndRotateCameraNode1 = new ParallelAndNode(bTree);
		MoveAction moveNode1 = new MoveAction(bTree, Camera.main.transform, new Vector3[]{clothTaskInfo.cameraPos_C.position, clothTaskInfo.cameraPos_B1.position},
			2f, null, LeanTweenType.linear);
		moveAndRotateCameraNode1.AddNode(moveNode1);
		RotateAction rotateNode1 = new RotateAction(bTree, Camera.main.transform, clothTaskInfo.cameraPos_C.eulerAngles, clothTaskInfo.cameraPos_B1.eulerAngles,
			2.0f);
		moveAndRotateCameraNode1.AddNode(rotateNode1);
		rootNode.AddNode(moveAndRotateCameraNode1);
		{
			WaitTimeAction nullMoment1 = new WaitTimeAction(bTree, 1f);
			rootNode.AddNode(nullMoment1);
			Animator playerAni = clothTaskInfo.DATOU_TANGYIBAN.GetComponent<Animator>();
			WaitTimeAction _nullMssdoment = new WaitTimeAction(bTree, 1f);
			_nullMssdoment.SetEndHandler((ActionNode node, object args) =>
			{
				playerAni.Play(DaTouErZiAnim.XingZou);
				LeanTween.rotateY(clothTaskInfo.DATOU_TANGYIBAN, -180, 1.5f);
				Z_AudioSourcePlay(SoundName.dianYunDou_JuQing03);
			});
			rootNode.AddNode(_nullMssdoment);
		}
		WaitTimeAction nullMoment2 = new WaitTimeAction(bTree, 1.5f);
		rootNode.AddNode(nullMoment2);
		MoveForwardAction DaTouAction = new MoveForwardAction(bTree, clothTaskInfo.DATOU_TANGYIBAN.transform, clothTaskInfo.movePositions.GetPathArr(), 0.5f);
		rootNode.AddNode(DaTouAction);

		ActionNode showFaristPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showFaristPanel.SetStartHandler((ActionNode node, object args) =>
		{
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				clothTaskInfo.DATOU_TANGYIBAN.SetActive(false);
				clothTaskInfo.yunDouEff_01.SetActive(false);
			});
		});
		rootNode.AddNode(showFaristPanel);
		//开启响的闹钟
		Z_WaitTime(bTree, rootNode, 0.5f, (ActionNode node, object args) =>
		{
			LeanTween.moveX(clothTaskInfo.shiZhong, -1.02f, 1f);
			AudioClip clip = SoundName.CreateAudioClip(SoundName.zhongbiao);
			clockAudio.clip = clip;
			clockAudio.loop = true;
			clockAudio.Play();
		});

		SequenceNode sequenceNode = new SequenceNode(bTree);
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.dianYunDou_JuQing04, clothTaskInfo.XIAOMING_KTTING.GetComponent<Animator>());
		});
		Z_AnimatorPlay(
			bTree,
			sequenceNode,
			clothTaskInfo.XIAOMING_KTTING.GetComponent<Animator>(),
			"xiuxiandaiji",
			defaultState);
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			clothTaskInfo.baiYan_keTingEff.SetActive(true);
		});

		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing05);
		});
		Z_AnimatorPlay(
			bTree,
			sequenceNode,
			clothTaskInfo.DATOU_KTTING.GetComponent<Animator>(),
			DaTouErZiAnim.ShuoHua,
			defaultState);
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			//停止响闹钟
			LeanTween.moveX(clothTaskInfo.shiZhong, 0.6f, 1f);
			clockAudio.Stop();
		});
		Z_WaitTime(bTree, sequenceNode, 1.5f);
		Z_AddToNode(bTree, sequenceNode, (ActionNode node, object args) =>
		{
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing06);
		});

		Z_AnimatorPlay(
			bTree,
			sequenceNode,
			clothTaskInfo.DATOU_KTTING.GetComponent<Animator>(),
			DaTouErZiAnim.Naotou,
			defaultState);
		Z_WaitTime(bTree, sequenceNode, 3f);

		rootNode.AddNode(sequenceNode);

		ActionNode showLastPanel = new ActionNode(bTree, (ActionNode action, object args) =>
		{
			if (UISwitchView.IsPlaying())
			{
				return BTreeState.Running;
			}
			return BTreeState.Success;
		});
		showLastPanel.SetStartHandler((ActionNode node, object args) =>
		{
			UISwitchView.ShowView(2f, () =>
			{
				CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraE").GetComponent<CameraViewInfo>();
				CameraViewInfo.SwitchSceneView(cameraInfo);
				cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
				//停止闹钟,开始起火
				clockAudio.Stop();
				clothTaskInfo.yunDouEff_02.SetActive(true);

				LeanTween.delayedCall(0.8f, () =>
				{
					AudioClip clip1 = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
					audio.clip = clip1;
					audio.loop = true;
					audio.Play();
				});
				clothTaskInfo.zhuWo.material.mainTexture = clothTaskInfo.zhuWo_zang;
			});
		});
		rootNode.AddNode(showLastPanel);
		//点击电源拔掉
		ClickPullUpPlug pullPlug = new ClickPullUpPlug(bTree, clothTaskInfo);
		rootNode.AddNode(pullPlug);
		WaitTimeAction waitMoment = new WaitTimeAction(bTree, 0.5f);
		waitMoment.SetEndHandler((ActionNode node, object args) =>
		{
			//弹出工具盒
			LeanTween.move(clothTaskInfo.uiUitl, clothTaskInfo.uiUitlEnd.localPosition, 1f).setEase(LeanTweenType.easeInOutBounce);
		});
		rootNode.AddNode(waitMoment);
		// Tool step as in the full task: the sequence moves on once a tool sets isMarch or
		// putToolGoOk is set.
		UIAriseTool uiTool = new UIAriseTool(bTree, clothTaskInfo);
		rootNode.AddNode(uiTool);
		// The 5 s wait still covers the tools' delayed cleanup before the tool layers are
		// restored.
		Z_WaitTime(bTree, rootNode, 5f);
		WaitTimeAction nullMoment3 = new WaitTimeAction(bTree, 1f);
		nullMoment3.SetStartHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.RecoverToolLayer();
		});
		rootNode.AddNode(nullMoment3);
		// Final pause; this segment returns here without the CameraF end view.
		WaitTimeAction nullMoment4 = new WaitTimeAction(bTree, 1.2f);
		rootNode.AddNode(nullMoment4);
		return rootNode;
	}

	/// <summary>
	/// 创建电熨斗剧情第二段
	/// </summary>
	public static ParentNode CreateElectricIronInternalStroy02Task(MyBehaviorTree bTree, ElectricIronTaskInfo clothTaskInfo)
	{
		// Story segment starting at the iron already laid out: it goes straight to CameraB without
		// a transition, then runs the switch click, camera move, cloth game and the walk, stopping
		// before the alarm.
		SequenceNode rootNode = new SequenceNode(bTree);
		string defaultState = "daijizhayan";
		AudioSource audio = clothTaskInfo.GetComponent<AudioSource>();
		//桌子上挂钟的声音
		AudioSource clockAudio = clothTaskInfo.DATOU_KTTING.AddComponent<AudioSource>();
		Animator aniDianYunDou = clothTaskInfo.electricIron.GetComponent<Animator>();
		// Start handler only and no UISwitchView wait, so the switch, reveal and opening line all
		// happen the moment the segment begins.
		ActionNode showElecPanel = new ActionNode(bTree);
		showElecPanel.SetStartHandler((ActionNode node, object args) =>
		{
			clothTaskInfo.bubbleIamge.gameObject.SetActive(false);
			CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView(cameraInfo);
			cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
			//布
			clothTaskInfo.drapeClothe.SetActive(true);
			//电熨斗
			clothTaskInfo.electricIron.SetActive(true);
			//插头
			clothTaskInfo.plug.SetActive(true);
			// The opening line and hiding TRACOLLIDER, done by a timed wait in the full task,
			// happen here at the start instead.
			Z_AudioSourcePlay(SoundName.dianYunDou_JuQing01);
			clothTaskInfo.TRACOLLIDER.gameObject.SetActive(false);
			LeanTween.delayedCall(2f, () =>
			{
				aniDianYunDou.SetBool("DaXiao", true);
			});
		});
		rootNode.AddNode(showElecPanel);
		//点击电熨斗开关
		ElectricIronActivate clickElecPanel = new ElectricIronActivate(bTree, clothTaskInfo);
		rootNode.AddNode(clickElecPanel);
		WaitTimeAction openElecPanelTime = new WaitTimeAction(bTree, 3f);
		openElecPanelTime.SetEndHandler((ActionNode node, object args) =>
		{
			//检查完毕后开启电熨斗按钮
			aniDianYunDou.SetBool("Deng", false);
			aniDianYunDou.enabled = false;
			AudioClip clip = SoundName.CreateAudioClip(SoundName.diDi);
			AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);

			//电熨斗指示灯
			clothTaskInfo.electricIronLamp.GetComponent<MeshRenderer>().material = clothTaskInfo.electricIronMaterial;
			LeanTween.delayedCall(0.9f, () =>
			{
				LeanTween.rotateY(clothTaskInfo.electricIron, 180f, 1f);
			});
		});
		rootNode.AddNode(openElecPanelTime);
		WaitTimeAction nullMoment = new WaitTimeAction(bTree, 1f);
		rootNode.AddNode(nullMoment);

		//镜头移动
		ParallelAndNode moveAndRotateCameraNode = new ParallelAndNode(bTree);
		MoveAction moveNode = new MoveAction(bTree, Camera.main.transform, new Vector3[]{clothTaskInfo.cameraPos_B.position, clothTaskInfo.cameraPos_C.position},
			2f, null, LeanTweenType.linear);
		moveAndRotateCameraNode.AddNode(moveNode);
		RotateAction rotateNode = new RotateAction(bTree, Camera.main.transform, clothTaskInfo.cameraPos_B.eulerAngles, clothTaskInfo.cameraPos_C.eulerAngles, 2.0f);
		rotateNode.SetEndHandler((ActionNode node, object args) =>
		{
			CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
			cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
			clothTaskInfo.audioDrag.clip = SoundName.CreateAudioClip(SoundName.dianYunDou_Yunyifu);
			clothTaskInfo.audioDrag.playOnAwake = false;
			clothTaskInfo.audioDrag.loop = true;
		});
		moveAndRotateCameraNode.AddNode(rotateNode);
		rootNode.AddNode(moveAndRotateCameraNode);
		//拉扯布的小游戏部分
		DrawElectricIronSlide drawDevice = new DrawElectricIronSlide(bTree, clothTaskInfo);
		rootNode.AddNode(drawDevice);
		ActionNode anotherNode = new ActionNode(bTree);
		anotherNode.SetStartHandler((ActionNode node, object args) =>
		{
			//使用完电熨斗后往前滑动
			LeanTween.move(clothTaskInfo.electricIron, clothTaskInfo.clickPointBase.transform.GetChild(0), 1f);
			clothTaskInfo.audioDrag.clip = null;
		});
		rootNode.AddNode(anotherNode);
		WaitTimeAction singleNode = new WaitTimeAction(bTree, 2f);
		rootNode.AddNode(singleNode);

		ParallelAndNode moveAndRotateCameraNode1 = new ParallelAndNode(bTree);
		MoveAction moveNode1 = new MoveAction(bTree, Camera.main.transform, new Vector3[]{clothTaskInfo.cameraPos_C.position, clothTaskInfo.cameraPos_B1.position},
			2f, null, LeanTweenType.linear);
		moveAndRotateCameraNode1.AddNode(moveNode1);
		RotateAction rotateNode1 = new RotateAction(bTree, Camera.main.transform, clothTaskInfo.cameraPos_C.eulerAngles, clothTaskInfo.cameraPos_B1.eulerAngles,
			2.0f);
		moveAndRotateCameraNode1.AddNode(rotateNode1);
		rootNode.AddNode(moveAndRotateCameraNode1);
		{
			WaitTimeAction nullMoment1 = new WaitTimeAction(bTree, 1f);
			rootNode.AddNode(nullMoment1);
			Animator playerAni = clothTaskInfo.DATOU_TANGYIBAN.GetComponent<Animator>();
			WaitTimeAction _nullMssdoment = new WaitTimeAction(bTree, 1f);
			_nullMssdoment.SetEndHandler((ActionNode node, object args) =>
			{
				playerAni.Play(DaTouErZiAnim.XingZou);
				LeanTween.rotateY(clothTaskInfo.DATOU_TANGYIBAN, -180, 1.5f);
				Z_AudioSourcePlay(SoundName.dianYunDou_JuQing03);
			});
			rootNode.AddNode(_nullMssdoment);
		}
		WaitTimeAction nullMoment2 = new WaitTimeAction(bTree, 1.5f);
		rootNode.AddNode(nullMoment2);
		MoveForwardAction DaTouAction = new MoveForwardAction(bTree, clothTaskInfo.DATOU_TANGYIBAN.transform, clothTaskInfo.movePositions.GetPathArr(), 0.5f);
		rootNode.AddNode(DaTouAction);
		// Ends after the path walk; the alarm, fire and tool steps belong to the third segment.
		return rootNode;
	}

	/// <summary>
	/// 创建电熨斗剧情第三段
	/// </summary>
	public static ParentNode CreateElectricIronInternalStroy03Task(MyBehaviorTree bTree, ElectricIronTaskInfo clothTaskInfo)
	{
		// Story segment starting at the fire: it sets up in one step what the earlier beats would
		// have left, then runs the plug click and the tool step.
		SequenceNode rootNode = new SequenceNode(bTree);
		string defaultState = "daijizhayan";
		AudioSource audio = clothTaskInfo.GetComponent<AudioSource>();
		//桌子上挂钟的声音
		AudioSource clockAudio = clothTaskInfo.DATOU_KTTING.AddComponent<AudioSource>();
		Animator aniDianYunDou = clothTaskInfo.electricIron.GetComponent<Animator>();
		// Start handler only, so the whole setup happens as soon as the segment starts.
		ActionNode showLastPanel = new ActionNode(bTree);
		showLastPanel.SetStartHandler((ActionNode node, object args) =>
		{
			//执行上一步时打开所有物体
			aniDianYunDou.enabled = false;
			LeanTween.move(clothTaskInfo.electricIron, clothTaskInfo.clickPointBase.transform.GetChild(0), 0.1f);
			clothTaskInfo.DATOU_TANGYIBAN.SetActive(false);
			clothTaskInfo.yunDouEff_01.SetActive(false);

			CameraViewInfo cameraInfo = GameObject.Find("Camera/CameraE").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView(cameraInfo);
			clothTaskInfo.DATOU_TANGYIBAN.SetActive(false);
			clothTaskInfo.yunDouEff_01.SetActive(false);
			// TRACOLLIDER is hidden here too, so it only comes back when ClickPullUpPlug ends.
			clothTaskInfo.TRACOLLIDER.gameObject.SetActive(false);
			//布
			clothTaskInfo.drapeClothe.SetActive(true);
			//电熨斗
			clothTaskInfo.electricIron.SetActive(true);
			//插头
			clothTaskInfo.plug.SetActive(true);
			LeanTween.delayedCall(2f, () =>
			{
				aniDianYunDou.SetBool("DaXiao", true);
			});
			cameraInfo.LoadCameraInfo(clothTaskInfo.miniCamera);
			//停止闹钟,开始起火
			clockAudio.Stop();
			// Fire effect, the delayed fire loop and the texture swap match the fire view of the
			// full task.
			clothTaskInfo.yunDouEff_02.SetActive(true);

			LeanTween.delayedCall(0.8f, () =>
			{
				AudioClip clip1 = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
				audio.clip = clip1;
				audio.loop = true;
				audio.Play();
			});
			clothTaskInfo.zhuWo.material.mainTexture = clothTaskInfo.zhuWo_zang;
		});
		rootNode.AddNode(showLastPanel);
		//点击电源拔掉
		ClickPullUpPlug pullPlug = new ClickPullUpPlug(bTree, clothTaskInfo);
		// From here on the steps match the full task's plug and tool steps, followed by a 5 s wait
		// and a 1.2 s pause.
		rootNode.AddNode(pullPlug);
		WaitTimeAction waitMoment = new WaitTimeAction(bTree, 0.5f);
		waitMoment.SetEndHandler((ActionNode node, object args) =>
		{
			//弹出工具盒
			LeanTween.move(clothTaskInfo.uiUitl, clothTaskInfo.uiUitlEnd.localPosition, 1f).setEase(LeanTweenType.easeInOutBounce);
		});
		rootNode.AddNode(waitMoment);
		UIAriseTool uiTool = new UIAriseTool(bTree, clothTaskInfo);
		rootNode.AddNode(uiTool);
		Z_WaitTime(bTree, rootNode, 5f);
		WaitTimeAction nullMoment4 = new WaitTimeAction(bTree, 1.2f);
		rootNode.AddNode(nullMoment4);

		return rootNode;
	}

	/// <summary>
	/// 创建衣服熨烫剧情
	/// </summary>
	/// <param name="storyID">剧情编号</param>
	public static MyBehaviorTree CreateElectricIronStroyTask(string storyID = null)
	{
		//摄像机　
		CameraViewInfo cameraAObj = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
		// The first camera matches the segment chosen below: CameraB for "301401", CameraE for
		// "301402", CameraA for every other value, null included.
		if (storyID == "301401")
		{
			cameraAObj = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
		}
		else if (storyID == "301402")
		{
			cameraAObj = GameObject.Find("Camera/CameraE").GetComponent<CameraViewInfo>();
		}

		CameraViewInfo.SwitchSceneView(cameraAObj);
		Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
		MyBehaviorTree bTree = new MyBehaviorTree();

		SequenceNode bTreeNode = new SequenceNode(bTree);

		ActionNode rootSubNode = new ActionNode(bTree);
		rootSubNode.SetStartHandler((ActionNode node, object args) =>
		{
			//构建游戏任务信息
			string taskInfoName = "ElectricIronTaskInfo";
			string path = "Task/ElectricIron/" + taskInfoName;
			GameObject pathInst = null;
			// Same prefab load as CreateElectricIronTask; pathInst is named only if the callback
			// ran before LoadAssetSync returned.
			LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] {path}, new System.Type[1], (UnityEngine.Object[] resObjArr) =>
			{
				GameObject obj = (GameObject)resObjArr[0];
				pathInst = Object.Instantiate(obj);
			});
			pathInst.name = taskInfoName;
			//构建完毕
		});
		bTreeNode.AddNode(rootSubNode);


		// As in CreateElectricIronTask, this step forwards Update to the segment stored in
		// actionArgs and ends when that segment does.
		ActionNode stepNode = new ActionNode(bTree, (ActionNode node, object args) =>
		{
			ParentNode currentNode = args as ParentNode;
			return currentNode.Update();
		});
		stepNode.SetStartHandler((ActionNode node, object args) =>
		{
			// "2814" and any unmatched or null storyID both build the long story segment; "301401"
			// and "301402" pick the second and third segments.
			if (storyID == "2814")
			{
				ParentNode result = CreateElectricIronInternalStroyTask(bTree, ElectricIronTaskInfo.Instance);
				node.actionArgs = result;
			}
			else if (storyID == "301401")
			{
				ParentNode result = CreateElectricIronInternalStroy02Task(bTree, ElectricIronTaskInfo.Instance);
				node.actionArgs = result;
			}
			else if (storyID == "301402")
			{
				ParentNode result = CreateElectricIronInternalStroy03Task(bTree, ElectricIronTaskInfo.Instance);
				node.actionArgs = result;
			}
			else
			{
				ParentNode result = CreateElectricIronInternalStroyTask(bTree, ElectricIronTaskInfo.Instance);
				node.actionArgs = result;
			}
		});
		bTreeNode.AddNode(stepNode);

		// Same music start and stop handlers as the full task tree.
		bTree.SetRootNode(bTreeNode);

		bTree.AddStartHandler((MyBehaviorTree tree) =>
		{
			EffectSound.PlaySound(SoundName.otherroommusic, true);
		});
		bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) =>
		{
			EffectSound.StopSound(SoundName.otherroommusic);
		});
		return bTree;
	}
	#endregion
}
