/*
 * Builds a scripted boiled-water scene as a behavior tree. Each of the two public factories
 * creates a MyBehaviorTree whose root first loads the scene prefab, then on start builds a long
 * SequenceNode of camera cuts, timed waits, animations, sounds and LeanTween moves. The
 * interactive steps are nested ActionNode subclasses: they register click or drag handlers through
 * EventInterface, queue WaitTimeAction steps into their own SequenceNode when the player acts,
 * tick that sequence in OnUpdate and report Success once an end handler raises a flag. Every step
 * reads and writes one shared BoiledWaterScaldTaskInfo. The player's kettle choice passes from
 * step to step only as which of its fetch_water and boil_water objects are active. The story
 * variant drops the opening walk-on and starts at the second camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// Holds only static builders and private node classes and defines no MonoBehaviour callbacks, so
/// it is used through its static factories.
/// </summary>
public class BoiledWaterScaldTask : MonoBehaviour
{
	/// <summary>
	/// Builds the full scene as one SequenceNode, appending steps in the order they should play.
	/// Everything evaluated outside a handler (the human transforms, animators, path arrays,
	/// Camera.main and the "Camera/CameraE (1)" lookup) is read now, at build time. Lambdas,
	/// including every camera Find, run only when their step is reached.
	/// </summary>
	public static ParentNode CreateBoiledWaterScaldInternalTask(MyBehaviorTree bTree, BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo)
	{
		SequenceNode sequencenode = new SequenceNode(bTree);
		// human[0] and human[1] are captured once here and used by the handlers below. The info
		// object must already hold at least two humans when this method runs.
		Transform datou = boiledwaterscaldtaskinfo.human [ 0 ];
		Animator datouAni = boiledwaterscaldtaskinfo.human [ 0 ].GetComponent<Animator> ();
		Animator mamaAni = boiledwaterscaldtaskinfo.human [ 1 ].GetComponent<Animator> ();
		SequenceNode sequnecenode1 = new SequenceNode (bTree);
		// The first wait of 1.5 plays "kai" on other_items[0]'s Animator only when it ends. The
		// state is chosen in the end handler so it fires after the delay, not before.
		WaitTimeAction waittime1 = new WaitTimeAction (bTree, 1.5f);
        waittime1.SetEndHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 0 ].GetComponent<Animator>().Play ( "kai" );
    } );
        sequnecenode1.AddNode ( waittime1 );
		// human[0] follows walk_the_rule[0]'s path with the 0.7 argument. The start handler
		// switches to the run animation, and the end handler plays "guan" on the same
		// other_items[0] that was opened two steps earlier.
		MoveForwardAction moveforward1 = new MoveForwardAction ( bTree , datou , boiledwaterscaldtaskinfo.walk_the_rule [ 0 ].GetPathArr(),0.7f);
        moveforward1.SetStartHandler((ActionNode node, object args) => {
            datouAni.Play ( DaTouErZiAnim.Run);
    } );
        moveforward1.SetEndHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 0 ].GetComponent<Animator>().Play ( "guan" );
    } );
        sequnecenode1.AddNode ( moveforward1 );
		// Turns human[0] between the given Euler angles (0,90,0) and (0,120,0) with the argument
		// 1. It walks during the turn and switches to the idle state afterwards, so the character
		// is standing still before the dialogue starts.
		RotateAction rotateaction1 = new RotateAction ( bTree , datou , new Vector3 ( 0 , 90 , 0) , new Vector3 ( 0 , 120 , 0 ) , 1 );
        rotateaction1.SetStartHandler((ActionNode action, object args) => {
            datouAni.Play ( DaTouErZiAnim.XingZou );
    } );
        rotateaction1.SetEndHandler((ActionNode action, object args) => {
            datouAni.Play ( DaTouErZiAnim.DaiJiZhaYan );
    } );
        sequnecenode1.AddNode ( rotateaction1 );
		// Two dialogue waits of 4 and 4.545 start a voice line on each human in turn. The wait
		// length is what holds the tree until the next step, so shortening it would let later
		// steps overlap the speech.
		WaitTimeAction waittimeaction1 = new WaitTimeAction ( bTree , 4);
        waittimeaction1.SetStartHandler((ActionNode action, object args) => {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskreshuisound_juqing01 , datouAni );
    } );
        sequnecenode1.AddNode ( waittimeaction1 );
		WaitTimeAction waittimeaction2 = new WaitTimeAction ( bTree , 4.545f );
        waittimeaction2.SetStartHandler((ActionNode action, object args) => {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskreshuisound_juqing02 , mamaAni );
    } );
        sequnecenode1.AddNode ( waittimeaction2 );
		// human[1] walks walk_the_rule[3]'s path with its own animator states "xingzou" and
		// "daiji". It uses the slower argument 0.4 against 0.7 for the earlier walk.
		MoveForwardAction moveforward2 = new MoveForwardAction ( bTree , boiledwaterscaldtaskinfo.human [ 1 ] , boiledwaterscaldtaskinfo.walk_the_rule [ 3 ].GetPathArr() ,0.4f);
        moveforward2.SetStartHandler((ActionNode node, object args) => {
            boiledwaterscaldtaskinfo.human [ 1 ].GetComponent< Animator >().Play ( "xingzou");
    } );
        moveforward2.SetEndHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.human [ 1 ].GetComponent< Animator >().Play ( "daiji");
    } );
        sequnecenode1.AddNode ( moveforward2 );
		// The whole opening is nested as one child of sequencenode, so sequencenode sees it as a
		// single step before the first camera cut.
		sequencenode.AddNode ( sequnecenode1 );
		 // The camera switch is passed to Z_ShotCut together with sequencenode, so it sits between
		 // the opening and sequenceNode2. The Find inside the lambda only runs when that point is
		 // reached.
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
				CameraViewInfo camera2 = GameObject.Find ( "Camera/CameraB").GetComponent< CameraViewInfo > ();
				CameraViewInfo.SwitchSceneView ( camera2 );
			});
		// From here to the end, this method matches CreateBoiledWaterScaldInternalStoryTask step
		// for step.
		SequenceNode sequenceNode2 = new SequenceNode ( bTree );
		MoveForwardAction moveforward3 = new MoveForwardAction ( bTree , datou , boiledwaterscaldtaskinfo.walk_the_rule [ 2 ].GetPathArr() , 0.5f );
        moveforward3.SetStartHandler((ActionNode node, object args) => {
            datouAni.Play( DaTouErZiAnim.XingZou);
    } );
        sequenceNode2.AddNode ( moveforward3 );
		// human[0] is turned from (0,90,0) towards Vector3.forward, that is (0,0,1), with the
		// argument 1. It walks during the turn and idles at the end.
		RotateAction rotateaction2 = new RotateAction ( bTree , datou, new Vector3(0 , 90 , 0) , Vector3.forward  , 1 );
        rotateaction2.SetStartHandler((ActionNode action, object args) => {
            datouAni.Play ( DaTouErZiAnim.XingZou );
    } );
        rotateaction2.SetEndHandler((ActionNode action, object args) => {
            datouAni.Play ( DaTouErZiAnim.DaiJiZhaYan );
    } );
        sequenceNode2.AddNode ( rotateaction2 );
		// A 6-length wait covers the head-scratch animation and voice line juqing03 started
		// together in its start handler.
		WaitTimeAction waittimeaction3 = new WaitTimeAction ( bTree, 6 );
        waittimeaction3.SetStartHandler((ActionNode action, object args) => {
            datouAni.Play( DaTouErZiAnim.Naotou);
            TaskMethod.GetInstance().SetSpeakAndAudioSource ( SoundName.taskreshuisound_juqing03 , datouAni );
    } );
        sequenceNode2.AddNode ( waittimeaction3 );
		sequencenode.AddNode ( sequenceNode2 );
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
				CameraViewInfo camera3 = GameObject.Find ( "Camera/CameraC").GetComponent< CameraViewInfo > ();
				CameraViewInfo.SwitchSceneView ( camera3);
			});
		// First interactive step: the player clicks one of the two boil_water kettles. Whichever
		// fetch_water (0 or 1) this step activates is the choice that the later steps branch on.
		SwitchBoiledWaterTool switchboiledwatertool1 = new SwitchBoiledWaterTool ( bTree , boiledwaterscaldtaskinfo);
		sequencenode.AddNode ( switchboiledwatertool1 ); 
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
				CameraViewInfo camera4 = GameObject.Find ( "Camera/CameraD").GetComponent< CameraViewInfo > ();
				CameraViewInfo.SwitchSceneView ( camera4);
			});
		// Second interactive step: clicking the tap fetch_water[2] fills the kettle chosen above.
		// Faucet's OnStart also hides the kettle that was not chosen.
		Faucet faucet1 = new Faucet (bTree , boiledwaterscaldtaskinfo);
		sequencenode.AddNode (faucet1);
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
			CameraViewInfo camera5 = GameObject.Find ( "Camera/CameraC").GetComponent< CameraViewInfo > ();
			CameraViewInfo.SwitchSceneView ( camera5 );
			// Hides whichever of fetch_water[0] or fetch_water[1] is active, checking index 0
			// first. If neither is active, nothing changes. After this cut both are usually
			// inactive, which changes how the second Faucet behaves below.
			if ( boiledwaterscaldtaskinfo.fetch_water [ 0 ].gameObject.activeSelf )
			{
				boiledwaterscaldtaskinfo.fetch_water [ 0 ].gameObject.SetActive ( false );
			}else if ( boiledwaterscaldtaskinfo.fetch_water [ 1 ].gameObject.activeSelf )
			{
				boiledwaterscaldtaskinfo.fetch_water [ 1 ].gameObject.SetActive ( false );
			}
			});
		// Third interactive step: the player switches on the remaining kettle. Its end activates
		// fetch_water[3] or fetch_water[4], which PourWater then looks for.
		SwitchBoiledWaterTool2 SwitchBoiledWater2 = new SwitchBoiledWaterTool2 ( bTree , boiledwaterscaldtaskinfo);
		sequencenode.AddNode ( SwitchBoiledWater2 );
		TaskMethod.GetInstance ().Z_ShotCut ( bTree , sequencenode, () => {
			CameraViewInfo camera6 = GameObject.Find ( "Camera/CameraE").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView ( camera6 );
		} );
		// Fourth interactive step: the player drags the boiled kettle onto the_container[0]. After
		// that, the camera moves to the "Camera/CameraE (1)" camera, which is looked up when this
		// method builds the tree.
		PourWater pourwater1 = new PourWater ( bTree , boiledwaterscaldtaskinfo );
		sequencenode.AddNode ( pourwater1 );
		MoveCameraAction movecamera1 = new MoveCameraAction ( bTree , Camera.main.transform , Camera.main , GameObject.Find ( "Camera/CameraE (1)" ).GetComponent< Camera > (),1);
		sequencenode.AddNode ( movecamera1 );
		// other_items[5] is shown and tweened to point[15] over 1 second inside a 0.7 wait.
		// LeanTween runs on its own clock, so the tween carries on into the following 0.5
		// Z_WaitTime: 0.7 + 0.5 = 1.2 covers the 1-second move.
		WaitTimeAction waittimeaction4 = new WaitTimeAction ( bTree , 0.7f );
        waittimeaction4.SetStartHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 5 ].gameObject.SetActive( true);
            LeanTween.move ( boiledwaterscaldtaskinfo.other_items [ 5 ].gameObject , boiledwaterscaldtaskinfo.point [ 15 ].position , 1f );
    } );
        sequencenode.AddNode ( waittimeaction4 );
		TaskMethod.GetInstance().Z_WaitTime(bTree , sequencenode , 0.5f );
		// A short 0.1-second hop to point[16] starts together with voice line juqing04. The 1.697
		// wait, plus the 1 that follows, gives that line time to play.
		WaitTimeAction waittimeaction5 = new WaitTimeAction ( bTree , 1.697f);
        waittimeaction5.SetStartHandler((ActionNode action, object args) => {
            LeanTween.move ( boiledwaterscaldtaskinfo.other_items[ 5 ].gameObject ,boiledwaterscaldtaskinfo.point[16].position , 0.1f );
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing04 );
    } );
        sequencenode.AddNode ( waittimeaction5 );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequencenode , 1f );
		// other_items[5] turns to point[17]'s Euler angles over 1 second while juqing05 plays. The
		// 5.1 wait holds the tree for the rest of the line.
		WaitTimeAction waittimeaction6 = new WaitTimeAction ( bTree , 5.1f );
        waittimeaction6.SetStartHandler((ActionNode action, object args) => {
            LeanTween.rotate ( boiledwaterscaldtaskinfo.other_items[ 5 ].gameObject ,boiledwaterscaldtaskinfo.point[17].rotation.eulerAngles , 1f);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing05 );
    } );
        sequencenode.AddNode ( waittimeaction6 );
		// The final 1-second move to point[18] matches the 1-length wait. The end handler then
		// hides other_items[5], so the object disappears as the move finishes.
		WaitTimeAction waittimeaction7 = new WaitTimeAction ( bTree , 1f );
        waittimeaction7.SetStartHandler((ActionNode action, object args) => {
            LeanTween.move( boiledwaterscaldtaskinfo.other_items[ 5 ].gameObject , boiledwaterscaldtaskinfo.point[ 18 ].position , 1 );
    } );
        waittimeaction7.SetEndHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 5 ].gameObject.SetActive ( false );
    } );
        sequencenode.AddNode ( waittimeaction7 );
		TaskMethod.GetInstance ().Z_ShotCut ( bTree , sequencenode , () => {
			CameraViewInfo camera7 = GameObject.Find ( "Camera/CameraD").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView ( camera7 );
		});
		// other_items[6] appears with juqing10 at the start of the 2-length wait. Only at the end
		// does it start its 1-second tween towards point[19] and turn on effects[0]'s first child.
		WaitTimeAction waittimeaction8 = new WaitTimeAction ( bTree , 2f);
        waittimeaction8.SetStartHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 6 ].gameObject.SetActive ( true );
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing10 );
    } );
        waittimeaction8.SetEndHandler((ActionNode action, object args) => {
            LeanTween.move ( boiledwaterscaldtaskinfo.other_items[ 6 ].gameObject , boiledwaterscaldtaskinfo.point[19] , 1);
            boiledwaterscaldtaskinfo.effects [ 0 ].GetChild(0 ).gameObject.SetActive ( true);
    } );
        sequencenode.AddNode ( waittimeaction8 );
		// The second tap step reuses Faucet with a fresh instance. If both fetch_water[0] and
		// fetch_water[1] were hidden by the cut after the first Faucet, this instance hides no
		// kettle in OnStart and turns on no filled-kettle child at the end. It only plays the tap
		// and sets its flag.
		Faucet Faucet2 = new Faucet ( bTree , boiledwaterscaldtaskinfo );
		sequencenode.AddNode ( Faucet2 );
		TaskMethod.GetInstance().Z_ShotCut( bTree , sequencenode,()=>{
				CameraViewInfo camera8 = GameObject.Find("Camera/CameraF").GetComponent < CameraViewInfo>();
				CameraViewInfo.SwitchSceneView ( camera8 );
			});
		// Diminish is tweened to the world position (0, -0.05, 0) over 1.5 seconds inside a
		// 2-length wait. juqing06 is started in the end handler, so it follows the move.
		WaitTimeAction waittimeaction9 = new WaitTimeAction ( bTree , 2);
        waittimeaction9.SetStartHandler((ActionNode action, object args) => {
            LeanTween.move ( boiledwaterscaldtaskinfo.Diminish.gameObject , new Vector3( 0 , -0.05f , 0) , 1.5f );
    } );
        waittimeaction9.SetEndHandler((ActionNode action, object args) => {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing06);
    } );
        sequencenode.AddNode ( waittimeaction9);
		// Fifth interactive step: the player drags one of five treatments onto other_items[2]. The
		// chosen one decides the hand material shown on other_items[4].
		Antiphlogosis antiphlogosis = new Antiphlogosis ( bTree , boiledwaterscaldtaskinfo );
		sequencenode.AddNode ( antiphlogosis );
		// Reactivates human[0], which SwitchBoiledWaterTool2.OnEnd deactivated. It then places
		// both humans at point[7] and point[8]. Rebuilding the rotation from eulerAngles gives the
		// same orientation as the point's rotation.
		TaskMethod.GetInstance().Z_WaitTime(bTree , sequencenode , 0.1f ,(ActionNode action, object args) => {
			datou.gameObject.SetActive ( true );
			datou.transform.position = boiledwaterscaldtaskinfo.point [ 7 ].position;
			datou.rotation = Quaternion.Euler ( boiledwaterscaldtaskinfo.point [ 7 ].rotation.eulerAngles );
			boiledwaterscaldtaskinfo.human [ 1 ].position = boiledwaterscaldtaskinfo.point [ 8 ].position;
			boiledwaterscaldtaskinfo.human [ 1 ].rotation = Quaternion.Euler ( boiledwaterscaldtaskinfo.point [ 8 ].rotation.eulerAngles );
		});
		TaskMethod.GetInstance().Z_WaitTime(bTree , sequencenode , 2.9f );
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
			CameraViewInfo camera9 = GameObject.Find("Camera/CameraG").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView ( camera9 );
			});
		// human[1] is put into its idle state and speaks juqing08. The 5 wait after it gives the
		// line time before the closing screens.
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequencenode , 1 , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.human [ 1 ].GetComponent< Animator >().Play (XiaoTouBaBaAnim.DaiJiZhaYan)  ;
			TaskMethod.GetInstance().SetSpeakAndAudioSource ( SoundName.taskreshuisound_juqing08 , mamaAni);
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequencenode , 5 );
		// The closing sequence shows background with juqing09, reveals background child 1's
		// children 0, 1 and 2 one by one, then hides background. Its wait lengths add up to 0.1 +
		// 2.9 + 3 + 2 + 7 = 15.
		SequenceNode sequnecenode3 = new SequenceNode( bTree );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 0.1f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.gameObject.SetActive ( true );
			TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing09 );
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 2.9f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.GetChild( 1 ).GetChild( 0 ).gameObject.SetActive( true);
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 3f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.GetChild( 1 ).GetChild( 1 ).gameObject.SetActive ( true );
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 2f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.GetChild( 1 ).GetChild( 2 ).gameObject.SetActive( true);
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 7 , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.gameObject.SetActive(false );
		} );
		// Appended last, so the closing screens are the final child of sequencenode.
		sequencenode.AddNode ( sequnecenode3 );
		return sequencenode;
	}

	/// <summary>
	/// Creates the playable tree. The root SequenceNode holds two steps: a loader that instantiates
	/// the scene prefab, and a node that builds the internal scene only when it starts and then
	/// drives it from its own update handler.
	/// </summary>
	public static MyBehaviorTree CreateBoiledWaterScaldTask()
	{
		CameraViewInfo camera1 = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
		CameraViewInfo.SwitchSceneView(camera1);
		// Input is masked off while the tree is being set up. The constructors of
		// SwitchBoiledWaterTool, SwitchBoiledWaterTool2 and PourWater switch the mask back to
		// InteractLayerMask when the internal tree is built.
		Utility.SetTouchMask(Camera.main, ( int )LayerInfo.NullMask);
		MyBehaviorTree bTree = new MyBehaviorTree();

		SequenceNode rootnode = new SequenceNode(bTree);
		// Loads "Task/BoiledWaterScald/BoiledWaterScaldTask" through the Lua framework's resource
		// manager and instantiates it as the first root step.
		ActionNode actionnode1 = new ActionNode(bTree);
        actionnode1.SetStartHandler((ActionNode node, object args) => {
        string pathname = "BoiledWaterScaldTask";
			string respath = "Task/BoiledWaterScald/" + pathname;
			GameObject pathInst = null;
			// pathInst is assigned inside the callback and used right after the call, so this
			// expects LoadAssetSync to have run its callback before returning. If resObjArr[0] is
			// not a GameObject, asset is null.
			LuaFramework.LuaHelper.GetResManager().LoadAssetSync ( new string[] {respath} , new System.Type[1] , ( UnityEngine.Object[] resObjArr ) => {
				GameObject asset = resObjArr [ 0 ] as GameObject;
				pathInst = GameObject.Instantiate ( asset );
			} );
			// Unity appends "(Clone)" to instantiated names, so the instance is renamed back to
			// pathname.
			pathInst.name = pathname;
    } );
        rootnode.AddNode(actionnode1);
		// A bare ActionNode acts as the host for the internal scene tree: the start handler stores
		// the tree in actionArgs, and the update handler reads it back from args.
		ActionNode node = new ActionNode(bTree);
        // Returns whatever state the internal ParentNode reports, so this node, and with it the
        // root, succeeds only when the whole scene sequence does.
        node.SetUpdateHandler((ActionNode acnode , object args) => {
            ParentNode parentNode = args as ParentNode;
            return parentNode.Update();
        } );
        // The scene is built here instead of up front, so BoiledWaterScaldTaskInfo.Instance and
        // the build-time lookups are read after the loader step has instantiated the prefab.
        node.SetStartHandler((ActionNode actionnode , object args)=>{
            ParentNode boiledwaternode = CreateBoiledWaterScaldInternalTask ( bTree , BoiledWaterScaldTaskInfo.Instance );
            actionnode.actionArgs = boiledwaternode;
        } );
		rootnode.AddNode(node);
		bTree.SetRootNode(rootnode);
		// Room music loops for the whole tree's run.
		bTree.AddStartHandler( ( MyBehaviorTree tree ) => {
			EffectSound.PlaySound(SoundName.otherroommusic , true );
			 } );
		// The music is stopped whatever BTreeState the tree finishes with.
		bTree.AddCompleteHandler( (MyBehaviorTree tree , BTreeState state )=>{
			EffectSound.StopSound(SoundName.otherroommusic);
		} );
		return bTree;
	}

	/// <summary>
	/// Builds the story version of the scene. It matches CreateBoiledWaterScaldInternalTask from
	/// sequenceNode2 onward, but drops the opening walk-on, the door animations on other_items[0]
	/// and the first two dialogue lines.
	/// </summary>
	public static ParentNode CreateBoiledWaterScaldInternalStoryTask ( MyBehaviorTree bTree , BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo)
	{
		SequenceNode sequencenode = new SequenceNode(bTree);
		Transform datou = boiledwaterscaldtaskinfo.human [ 0 ];
		Animator datouAni = boiledwaterscaldtaskinfo.human [ 0 ].GetComponent<Animator> ();
		Animator mamaAni = boiledwaterscaldtaskinfo.human [ 1 ].GetComponent<Animator> ();
		// With no opening sequence to cut away from, the first step switches to CameraB directly,
		// using Z_AddToNode with an action handler.
		TaskMethod.GetInstance ().Z_AddToNode ( bTree , sequencenode , ( ActionNode node , object args ) => {
			CameraViewInfo camera2 = GameObject.Find ( "Camera/CameraB").GetComponent< CameraViewInfo > ();
			CameraViewInfo.SwitchSceneView ( camera2 );
		} );
		// human[0] starts this variant from its scene position, not from the end of
		// walk_the_rule[0], before walking walk_the_rule[2].
		SequenceNode sequenceNode2 = new SequenceNode ( bTree );
		MoveForwardAction moveforward3 = new MoveForwardAction ( bTree , datou , boiledwaterscaldtaskinfo.walk_the_rule [ 2 ].GetPathArr () , 0.5f );
        moveforward3.SetStartHandler((ActionNode node, object args) => {
            datouAni.Play( DaTouErZiAnim.XingZou);
    } );
        sequenceNode2.AddNode ( moveforward3 );
		RotateAction rotateaction2 = new RotateAction ( bTree , datou, new Vector3(0 , 90 , 0) , Vector3.forward  , 1 );
        rotateaction2.SetStartHandler((ActionNode action, object args) => {
            datouAni.Play ( DaTouErZiAnim.XingZou );
    } );
        rotateaction2.SetEndHandler((ActionNode action, object args) => {
            datouAni.Play ( DaTouErZiAnim.DaiJiZhaYan );
    } );
        sequenceNode2.AddNode ( rotateaction2 );
		WaitTimeAction waittimeaction3 = new WaitTimeAction ( bTree, 6 );
        waittimeaction3.SetStartHandler((ActionNode action, object args) => {
            datouAni.Play( DaTouErZiAnim.Naotou);
            TaskMethod.GetInstance().SetSpeakAndAudioSource ( SoundName.taskreshuisound_juqing03 , datouAni );
    } );
        sequenceNode2.AddNode ( waittimeaction3 );
		sequencenode.AddNode ( sequenceNode2 );
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
				CameraViewInfo camera3 = GameObject.Find ( "Camera/CameraC").GetComponent< CameraViewInfo > ();
				CameraViewInfo.SwitchSceneView ( camera3);
			});
		SwitchBoiledWaterTool switchboiledwatertool1 = new SwitchBoiledWaterTool ( bTree , boiledwaterscaldtaskinfo);
		sequencenode.AddNode ( switchboiledwatertool1 ); 
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
				CameraViewInfo camera4 = GameObject.Find ( "Camera/CameraD").GetComponent< CameraViewInfo > ();
				CameraViewInfo.SwitchSceneView ( camera4);
			});
		Faucet faucet1 = new Faucet (bTree , boiledwaterscaldtaskinfo);
		sequencenode.AddNode (faucet1);
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
			CameraViewInfo camera5 = GameObject.Find ( "Camera/CameraC").GetComponent< CameraViewInfo > ();
			CameraViewInfo.SwitchSceneView ( camera5 );
			if ( boiledwaterscaldtaskinfo.fetch_water [ 0 ].gameObject.activeSelf )
			{
				boiledwaterscaldtaskinfo.fetch_water [ 0 ].gameObject.SetActive ( false );
			}else if ( boiledwaterscaldtaskinfo.fetch_water [ 1 ].gameObject.activeSelf )
			{
				boiledwaterscaldtaskinfo.fetch_water [ 1 ].gameObject.SetActive ( false );
			}
			});
		SwitchBoiledWaterTool2 SwitchBoiledWater2 = new SwitchBoiledWaterTool2 ( bTree , boiledwaterscaldtaskinfo);
		sequencenode.AddNode ( SwitchBoiledWater2 );
		TaskMethod.GetInstance ().Z_ShotCut ( bTree , sequencenode, () => {
			CameraViewInfo camera6 = GameObject.Find ( "Camera/CameraE").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView ( camera6 );
		} );
		PourWater pourwater1 = new PourWater ( bTree , boiledwaterscaldtaskinfo );
		sequencenode.AddNode ( pourwater1 );
		// As in the full variant, "Camera/CameraE (1)" and Camera.main are looked up at build
		// time, so both must exist when the story node starts.
		MoveCameraAction movecamera1 = new MoveCameraAction ( bTree , Camera.main.transform , Camera.main , GameObject.Find ( "Camera/CameraE (1)" ).GetComponent< Camera > (),1);
		sequencenode.AddNode ( movecamera1 );
		WaitTimeAction waittimeaction4 = new WaitTimeAction ( bTree , 0.7f );
        waittimeaction4.SetStartHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 5 ].gameObject.SetActive( true);
            LeanTween.move ( boiledwaterscaldtaskinfo.other_items [ 5 ].gameObject , boiledwaterscaldtaskinfo.point [ 15 ].position , 1f );
    } );
        sequencenode.AddNode ( waittimeaction4 );
		TaskMethod.GetInstance().Z_WaitTime(bTree , sequencenode , 0.5f );
		WaitTimeAction waittimeaction5 = new WaitTimeAction ( bTree , 1.697f);
        waittimeaction5.SetStartHandler((ActionNode action, object args) => {
            LeanTween.move ( boiledwaterscaldtaskinfo.other_items[ 5 ].gameObject ,boiledwaterscaldtaskinfo.point[16].position , 0.1f );
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing04 );
    } );
        sequencenode.AddNode ( waittimeaction5 );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequencenode , 1f );
		WaitTimeAction waittimeaction6 = new WaitTimeAction ( bTree , 5.1f );
        waittimeaction6.SetStartHandler((ActionNode action, object args) => {
            LeanTween.rotate ( boiledwaterscaldtaskinfo.other_items[ 5 ].gameObject ,boiledwaterscaldtaskinfo.point[17].rotation.eulerAngles , 1f);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing05 );
    } );
        sequencenode.AddNode ( waittimeaction6 );
		WaitTimeAction waittimeaction7 = new WaitTimeAction ( bTree , 1f );
        waittimeaction7.SetStartHandler((ActionNode action, object args) => {
            LeanTween.move( boiledwaterscaldtaskinfo.other_items[ 5 ].gameObject , boiledwaterscaldtaskinfo.point[ 18 ].position , 1 );
    } );
        waittimeaction7.SetEndHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 5 ].gameObject.SetActive ( false );
    } );
        sequencenode.AddNode ( waittimeaction7 );
		TaskMethod.GetInstance ().Z_ShotCut ( bTree , sequencenode , () => {
			CameraViewInfo camera7 = GameObject.Find ( "Camera/CameraD").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView ( camera7 );
		});
		WaitTimeAction waittimeaction8 = new WaitTimeAction ( bTree , 2f);
        waittimeaction8.SetStartHandler((ActionNode action, object args) => {
            boiledwaterscaldtaskinfo.other_items [ 6 ].gameObject.SetActive ( true );
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing10 );
    } );
        waittimeaction8.SetEndHandler((ActionNode action, object args) => {
            LeanTween.move ( boiledwaterscaldtaskinfo.other_items[ 6 ].gameObject , boiledwaterscaldtaskinfo.point[19] , 1);
            boiledwaterscaldtaskinfo.effects [ 0 ].GetChild(0 ).gameObject.SetActive ( true);
    } );
        sequencenode.AddNode ( waittimeaction8 );
		Faucet Faucet2 = new Faucet ( bTree , boiledwaterscaldtaskinfo );
		sequencenode.AddNode ( Faucet2 );
		TaskMethod.GetInstance().Z_ShotCut( bTree , sequencenode,()=>{
				CameraViewInfo camera8 = GameObject.Find("Camera/CameraF").GetComponent < CameraViewInfo>();
				CameraViewInfo.SwitchSceneView ( camera8 );
			});
		WaitTimeAction waittimeaction9 = new WaitTimeAction ( bTree , 2);
        waittimeaction9.SetStartHandler((ActionNode action, object args) => {
            LeanTween.move ( boiledwaterscaldtaskinfo.Diminish.gameObject , new Vector3( 0 , -0.05f , 0) , 1.5f );
    } );
        waittimeaction9.SetEndHandler((ActionNode action, object args) => {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing06);
    } );
        sequencenode.AddNode ( waittimeaction9);
		Antiphlogosis antiphlogosis = new Antiphlogosis ( bTree , boiledwaterscaldtaskinfo );
		sequencenode.AddNode ( antiphlogosis );
		// Brings back human[0], which SwitchBoiledWaterTool2.OnEnd deactivated, and places both
		// humans at point[7] and point[8].
		TaskMethod.GetInstance().Z_WaitTime(bTree , sequencenode , 0.1f ,(ActionNode action, object args) => {
			datou.gameObject.SetActive ( true );
			datou.transform.position = boiledwaterscaldtaskinfo.point [ 7 ].position;
			datou.rotation = Quaternion.Euler ( boiledwaterscaldtaskinfo.point [ 7 ].rotation.eulerAngles );
			boiledwaterscaldtaskinfo.human [ 1 ].position = boiledwaterscaldtaskinfo.point [ 8 ].position;
			boiledwaterscaldtaskinfo.human [ 1 ].rotation = Quaternion.Euler ( boiledwaterscaldtaskinfo.point [ 8 ].rotation.eulerAngles );
		});
		TaskMethod.GetInstance().Z_WaitTime(bTree , sequencenode , 2.9f );
		 TaskMethod.GetInstance().Z_ShotCut(bTree , sequencenode,()=>{
			CameraViewInfo camera9 = GameObject.Find("Camera/CameraG").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView ( camera9 );
			});
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequencenode , 1 , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.human [ 1 ].GetComponent< Animator >().Play (XiaoTouBaBaAnim.DaiJiZhaYan)  ;
			TaskMethod.GetInstance().SetSpeakAndAudioSource ( SoundName.taskreshuisound_juqing08 , mamaAni);
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequencenode , 5 );
		SequenceNode sequnecenode3 = new SequenceNode( bTree );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 0.1f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.gameObject.SetActive ( true );
			TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing09 );
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 2.9f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.GetChild( 1 ).GetChild( 0 ).gameObject.SetActive( true);
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 3f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.GetChild( 1 ).GetChild( 1 ).gameObject.SetActive ( true );
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 2f , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.GetChild( 1 ).GetChild( 2 ).gameObject.SetActive( true);
		} );
		TaskMethod.GetInstance().Z_WaitTime ( bTree , sequnecenode3 , 7 , ( ActionNode action , object args ) => {
			boiledwaterscaldtaskinfo.background.gameObject.SetActive(false );
		} );
		sequencenode.AddNode ( sequnecenode3 );
		return sequencenode;
	}

	/// <summary>
	/// Same structure as CreateBoiledWaterScaldTask, except the second root step builds the story
	/// variant of the scene.
	/// </summary>
	public static MyBehaviorTree CreateBoiledWaterScaldStoryTask()
	{
		CameraViewInfo camera1 = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
		CameraViewInfo.SwitchSceneView(camera1);
		Utility.SetTouchMask(Camera.main, ( int )LayerInfo.NullMask);
		MyBehaviorTree bTree = new MyBehaviorTree();

		SequenceNode rootnode = new SequenceNode(bTree);
		ActionNode actionnode1 = new ActionNode(bTree);
        actionnode1.SetStartHandler((ActionNode node, object args) => {
        string pathname = "BoiledWaterScaldTask";
			string respath = "Task/BoiledWaterScald/" + pathname;
			GameObject pathInst = null;
			LuaFramework.LuaHelper.GetResManager().LoadAssetSync ( new string[] {respath} , new System.Type[1] , ( UnityEngine.Object[] resObjArr ) => {
				GameObject asset = resObjArr [ 0 ] as GameObject;
				pathInst = GameObject.Instantiate ( asset );
			} );
			pathInst.name = pathname;
    } );
        rootnode.AddNode(actionnode1);
		ActionNode node = new ActionNode(bTree);
        node.SetUpdateHandler((ActionNode acnode , object args) => {
            ParentNode parentNode = args as ParentNode;
            return parentNode.Update();
        } );
        node.SetStartHandler((ActionNode actionnode , object args)=>{
            // Built lazily for the same reason as the full variant: the info instance and
            // build-time lookups are read only after the prefab is loaded.
            ParentNode boiledwaternode = CreateBoiledWaterScaldInternalStoryTask ( bTree , BoiledWaterScaldTaskInfo.Instance );
            actionnode.actionArgs = boiledwaternode;
        } );
		rootnode.AddNode(node);
		bTree.SetRootNode(rootnode);
		bTree.AddStartHandler( ( MyBehaviorTree tree ) => {
			EffectSound.PlaySound(SoundName.otherroommusic , true );
			 } );
		bTree.AddCompleteHandler( (MyBehaviorTree tree , BTreeState state )=>{
			EffectSound.StopSound(SoundName.otherroommusic);
		} );
		return bTree;
	}

	/// <summary>
	/// Waits for the player to click one of the two boil_water kettles. It records the choice by
	/// activating fetch_water[0] or fetch_water[1], and succeeds after a short animation.
	/// </summary>
	class SwitchBoiledWaterTool:ActionNode
	{
		BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo;
		/// <summary>
		/// Set only by the queued wait's end handler; OnUpdate returns Success once it is true.
		/// </summary>
		bool ispointerend;
		SequenceNode sequenceNode;
		/// <summary>
		/// The touch mask is changed here, in the constructor, so it takes effect as soon as the
		/// scene tree is built, before this node starts.
		/// </summary>
		public SwitchBoiledWaterTool( MyBehaviorTree behaviorTree , BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo) :base (behaviorTree)
		{
			sequenceNode = new SequenceNode ( bTree );
			this.boiledwaterscaldtaskinfo = boiledwaterscaldtaskinfo;
			Utility.SetTouchMask(Camera.main,( int )LayerInfo.InteractLayerMask);
		}
        /// <summary>
        /// Both kettles share one handler, which tells them apart by the pointerEnter transform.
        /// </summary>
        protected override void OnStart() {
            boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
            boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
        }
        /// <summary>
        /// Only a click whose pointerEnter is the kettle transform itself counts. A click on any
        /// other object, such as a child collider, matches neither branch and changes nothing.
        /// </summary>
        public void OnPointerClick(GameObject obj , PointerEventData data , GameObject interObj)
		{
			if ( data.pointerEnter.transform == boiledwaterscaldtaskinfo.boil_water [0] )
			{
                // Both handlers are cleared before anything is queued, so a second click, on
                // either kettle, cannot queue another animation.
                boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(null);
                boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(null);
				// The 2-length wait plays the kettle's "ShaoShuiHu@XuanZhuan" state and activates
				// fetch_water[0], the marker that Faucet, the camera cuts and
				// SwitchBoiledWaterTool2 check later.
				WaitTimeAction waittime1 = new WaitTimeAction( bTree , 2 );
                waittime1.SetStartHandler((ActionNode action , object args )=>{
                    TaskMethod.GetInstance().Z_AudioSourcePlay( SoundName.taskreshuisound_shaoshuihu );
                    TaskMethod.GetInstance().Z_AudioSourcePlay( SoundName.taskreshuisound_shaoshuihu );
                    boiledwaterscaldtaskinfo.boil_water[0].GetComponent< Animator >().Play( "ShaoShuiHu@XuanZhuan");
                    boiledwaterscaldtaskinfo.fetch_water[0].gameObject.SetActive( true);
                } );
                // Success is raised at the end of the wait, so the tree moves on only after the
                // 2-length animation.
                waittime1.SetEndHandler((ActionNode action, object args) => {
                    ispointerend = true;
                } );
				sequenceNode.AddNode ( waittime1 );
			}else if ( data.pointerEnter.transform == boiledwaterscaldtaskinfo.boil_water [ 1 ] )
			{
                boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(null);
                boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(null);
                // Mirror of the first branch for boil_water[1]: a different sound and the
                // "DianShuiHu@XuanZhuan" state, and it activates fetch_water[1] instead.
                WaitTimeAction waittime1 = new WaitTimeAction( bTree , 2 );
                waittime1.SetStartHandler((ActionNode action , object args )=>{
                    TaskMethod.GetInstance().Z_AudioSourcePlay( SoundName.taskreshuisound_dianshuihu );
                    boiledwaterscaldtaskinfo.boil_water[1].GetComponent< Animator >().Play( "DianShuiHu@XuanZhuan");
                    boiledwaterscaldtaskinfo.fetch_water[1].gameObject.SetActive( true);
                } );
                waittime1.SetEndHandler((ActionNode action, object args) => {
                    ispointerend = true;
                } );
                sequenceNode.AddNode ( waittime1 );
			}
		}
		/// <summary>
		/// The inner sequence is ticked every frame, whether or not a click has queued anything,
		/// and the node keeps Running until the end handler sets ispointerend.
		/// </summary>
		protected override BTreeState OnUpdate()
		{
			sequenceNode.Update ();
			if (ispointerend )
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
        /// <summary>
        /// Clearing the handlers again covers the case where the node ends without either click
        /// branch having run.
        /// </summary>
        protected override void OnEnd() {
            boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(null);
            boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(null);
        }
    }

	/// <summary>
	/// Waits for the player to switch on the kettle left visible by Faucet, plays the heating
	/// effects, then activates fetch_water[3] or fetch_water[4] for PourWater to pick up.
	/// </summary>
	class SwitchBoiledWaterTool2:ActionNode
	{
		BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo;
		bool ispointerend;
		SequenceNode sequenceNode;
		/// <summary>
		/// Set when a click branch queues the heating steps; both branch conditions test it.
		/// </summary>
		bool islocal;
		public SwitchBoiledWaterTool2 ( MyBehaviorTree behaviorTree , BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo):base(behaviorTree)
		{
			this.boiledwaterscaldtaskinfo = boiledwaterscaldtaskinfo;
			sequenceNode = new SequenceNode ( bTree );
			Utility.SetTouchMask(Camera.main,( int )LayerInfo.InteractLayerMask);
		}
        /// <summary>
        /// Only the active kettle gets a handler, checking boil_water[0] first. For boil_water[0],
        /// other_items[1] also accepts the click. If neither kettle is active, no handler is
        /// registered and the node stays Running.
        /// </summary>
        protected override void OnStart() {
            if (boiledwaterscaldtaskinfo.boil_water[0].gameObject.activeSelf)
            {
                boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
                boiledwaterscaldtaskinfo.other_items[1].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
            }
            else if (boiledwaterscaldtaskinfo.boil_water[1].gameObject.activeSelf)
            {
                boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
            }
        }
		
		public void OnPointerClick(GameObject obj , PointerEventData data , GameObject interObj)
		{
			if ( data.pointerEnter.transform == boiledwaterscaldtaskinfo.boil_water [ 0 ] || data.pointerEnter.transform == boiledwaterscaldtaskinfo.other_items[ 1 ] && !islocal )
			{
                // The boil_water[0] handler is cleared, but other_items[1]'s is not. Later clicks
                // on other_items[1] still arrive here, with islocal already true.
                islocal = true;
                boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(null);
				boiledwaterscaldtaskinfo.the_thermometer[ 0 ].gameObject.SetActive ( true );
                // other_items[1] is snapped to the fixed Euler angles (-90, 0, 90) at the moment
                // of the click.
                boiledwaterscaldtaskinfo.other_items[ 1 ].rotation = Quaternion.Euler(new Vector3(-90 , 0 , 90));
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_kaiguan);
                // Wait lengths 4 + 4 + 2 add up to 10 before success. The looping heating sound
                // starts in the first step and is stopped when the third step starts, when the
                // second looping sound takes over.
                WaitTimeAction waittimeaction = new WaitTimeAction ( bTree , 4f );
                waittimeaction.SetStartHandler((ActionNode action, object args) => {
                    boiledwaterscaldtaskinfo.effects[1].GetChild(4).gameObject.SetActive(true);
                    EffectSound.PlaySound(SoundName.taskreshuisound_shaoshui, true);
                } );
                sequenceNode.AddNode ( waittimeaction );
				WaitTimeAction waittimeaction2 = new WaitTimeAction ( bTree , 4);
                waittimeaction2.SetStartHandler((ActionNode action, object args) => {
                    boiledwaterscaldtaskinfo.effects[1].GetChild( 5 ).gameObject.SetActive( true);
                } );
                sequenceNode.AddNode ( waittimeaction2 );
				WaitTimeAction waittimeaction3 = new WaitTimeAction ( bTree , 2);
                waittimeaction3.SetStartHandler((ActionNode action, object args) => {
                    EffectSound.StopSound(SoundName.taskreshuisound_shaoshui);
                    boiledwaterscaldtaskinfo.boil_water[0].GetComponent<Animator>().Play("Shaokai");
                    EffectSound.PlaySound(SoundName.taskreshuisound_shaoshuikaile , true);
                } );
                // Stops the second looping sound and activates fetch_water[3], the object
                // PourWater.OnStart tests first, before reporting success.
                waittimeaction3.SetEndHandler((ActionNode action, object args) => {
                    EffectSound.StopSound(SoundName.taskreshuisound_shaoshuikaile);
                    boiledwaterscaldtaskinfo.fetch_water[3].gameObject.SetActive(true);
                    ispointerend = true;
                } );
                sequenceNode.AddNode ( waittimeaction3);
			}else if ( data.pointerEnter.transform == boiledwaterscaldtaskinfo.boil_water [ 1 ] && !islocal)
			{
                islocal = true;
                boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(null);
				boiledwaterscaldtaskinfo.the_thermometer [ 0 ].gameObject.SetActive ( true );
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_kaiguan);
                WaitTimeAction waittimeaction = new WaitTimeAction ( bTree , 5);
                waittimeaction.SetStartHandler((ActionNode action, object args) => {
                    boiledwaterscaldtaskinfo.effects[2].GetChild(3).gameObject.SetActive(true);
                    EffectSound.PlaySound(SoundName.taskreshuisound_shaoshui, true);
                    // Swaps the kettle's skinned mesh material to dianshuihui_mat[1] while
                    // heating; the third step sets dianshuihui_mat[0] back.
                    boiledwaterscaldtaskinfo.boil_water[1].GetChild( 2 ).GetComponent < SkinnedMeshRenderer >().material = boiledwaterscaldtaskinfo.dianshuihui_mat [ 1 ];
                } );
                sequenceNode.AddNode ( waittimeaction );
				WaitTimeAction waittimeaction2 = new WaitTimeAction ( bTree , 5);
                waittimeaction2.SetStartHandler((ActionNode action, object args) => {
                    boiledwaterscaldtaskinfo.effects[2].GetChild( 4 ).gameObject.SetActive( true);
                } );
                sequenceNode.AddNode ( waittimeaction2 );
				WaitTimeAction waittimeaction3 = new WaitTimeAction ( bTree , 2);
                waittimeaction3.SetStartHandler((ActionNode action, object args) => {
                    boiledwaterscaldtaskinfo.boil_water[1].GetComponent<Animator>().Play("Shaokai");
                    boiledwaterscaldtaskinfo.boil_water[1].GetChild(2).GetComponent<SkinnedMeshRenderer>().material = boiledwaterscaldtaskinfo.dianshuihui_mat[0];
                } );
                waittimeaction3.SetEndHandler((ActionNode action, object args) => {
                    TaskMethod.GetInstance().Z_AudioSourcePlay( SoundName.taskreshuisound_kaiguan );
                    EffectSound.StopSound(SoundName.taskreshuisound_shaoshui);
                    // fetch_water[4] marks that this kettle was boiled; PourWater.OnStart checks
                    // it only when fetch_water[3] is inactive.
                    boiledwaterscaldtaskinfo.fetch_water[4].gameObject.SetActive(true);
                    ispointerend = true;
                } );
				sequenceNode.AddNode ( waittimeaction3 );
			}
		}
		/// <summary>
		/// Same tick-and-flag pattern as SwitchBoiledWaterTool: Running until the last queued end
		/// handler sets ispointerend.
		/// </summary>
		protected override BTreeState OnUpdate()
		{
			sequenceNode.Update ();
			if ( ispointerend )
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
        /// <summary>
        /// Besides clearing the kettle handlers, this hides human[0]. The scene builders reactivate
        /// it later in a Z_WaitTime handler.
        /// </summary>
        protected override void OnEnd() {
            boiledwaterscaldtaskinfo.boil_water[0].GetComponent<EventInterface>().SetClickHandler(null);
            boiledwaterscaldtaskinfo.boil_water[1].GetComponent<EventInterface>().SetClickHandler(null);
            boiledwaterscaldtaskinfo.human [ 0 ].gameObject.SetActive ( false );
        }
    }

	/// <summary>
	/// Waits for a click on the tap fetch_water[2], plays its open, fill and close animation, and
	/// on the first use shows the filled state of the chosen kettle.
	/// </summary>
	class Faucet:ActionNode
	{
		BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo;
		bool isSuccessful;
		bool second;
		SequenceNode sequenceNode;
		public Faucet ( MyBehaviorTree behaviortree , BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo):base(behaviortree)
		{
			this.boiledwaterscaldtaskinfo = boiledwaterscaldtaskinfo;
		}
        /// <summary>
        /// The sequence is recreated here rather than in the constructor, so each start begins with
        /// an empty queue.
        /// </summary>
        protected override void OnStart() {
            sequenceNode = new SequenceNode(bTree);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            boiledwaterscaldtaskinfo.fetch_water[2].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
            // Hides the kettle that was not chosen, judged by which fetch_water marker is active:
            // with fetch_water[0] active, boil_water[1] is hidden, and the reverse.
            // SwitchBoiledWaterTool2 then registers on the remaining one.
            if (boiledwaterscaldtaskinfo.fetch_water[0].gameObject.activeSelf)
            {
                boiledwaterscaldtaskinfo.boil_water[1].gameObject.SetActive(false);
            }
            else if (boiledwaterscaldtaskinfo.fetch_water[1].gameObject.activeSelf)
            {
                boiledwaterscaldtaskinfo.boil_water[0].gameObject.SetActive(false);
            }
        }
        public void OnPointerClick(GameObject obj , PointerEventData data , GameObject interObj)
		{
            // The match is by name, not by transform, so any pointerEnter object named like
            // fetch_water[2] also counts.
            if (data.pointerEnter.name == boiledwaterscaldtaskinfo.fetch_water[2].name && !second)
            {
                // The handler is cleared first, so the fill sequence is queued at most once per
                // start.
                boiledwaterscaldtaskinfo.fetch_water[2].GetComponent<EventInterface>().SetClickHandler(null);
                boiledwaterscaldtaskinfo.effects[0].gameObject.SetActive(true);
                boiledwaterscaldtaskinfo.fetch_water[2].gameObject.GetComponent<Animator>().Play("kai");
		        // The 4.176-length wait spans the tap's "kai" state and the filling sound. The end
		        // handler closes it with "guan".
		        WaitTimeAction waittimeaction = new WaitTimeAction( bTree , 4.176f);
                waittimeaction.SetStartHandler((ActionNode action, object args) => {
                    TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_shuihujieshui);
                } );
		        waittimeaction.SetEndHandler((ActionNode action,object args) => {
                    boiledwaterscaldtaskinfo.effects[0].gameObject.SetActive(false);
                    boiledwaterscaldtaskinfo.fetch_water[2].gameObject.GetComponent<Animator>().Play("guan");
		    	    // Turns on fetch_water[0]'s child 3 or fetch_water[1]'s child 1, whichever
		    	    // marker is active. If both have been hidden, no child is shown but the step
		    	    // still succeeds.
		    	    if ( boiledwaterscaldtaskinfo.fetch_water [ 0 ].gameObject.activeSelf )
		    	    {
		    	    	boiledwaterscaldtaskinfo.fetch_water [ 0 ].GetChild(3).gameObject.SetActive ( true );
		    	    }else if ( boiledwaterscaldtaskinfo.fetch_water [ 1 ].gameObject.activeSelf )
		    	    {
		    	    	boiledwaterscaldtaskinfo.fetch_water [ 1 ].GetChild (1). gameObject.SetActive(true );
		    	    }
		    	    isSuccessful = true;
		        } );

                sequenceNode.AddNode ( waittimeaction );
            }
		}
		/// <summary>
		/// Running until the fill wait's end handler sets isSuccessful.
		/// </summary>
		protected override BTreeState OnUpdate()
		{
			sequenceNode.Update ();
			if ( isSuccessful )
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
        /// <summary>
        /// Clears the tap handler again in case the node ends before a click.
        /// </summary>
        protected override void OnEnd() {

            boiledwaterscaldtaskinfo.fetch_water[2].GetComponent<EventInterface>().SetClickHandler(null);
        }
    }

	/// <summary>
	/// Lets the player drag the boiled kettle (fetch_water[3] or fetch_water[4]) onto
	/// the_container[0]. The pour is then played as three queued waits, and the kettle is hidden.
	/// </summary>
	class PourWater:ActionNode
	{

		BoiledWaterScaldTaskInfo boiledwaterscaltaskinfo;
		SequenceNode sequenceNode;
		bool ispointerend;
		/// <summary>
		/// Position and Euler rotation captured when a drag begins. OnEndDrag restores the
		/// position, and the pour's end handler tweens back to the rotation.
		/// </summary>
		Vector3 oldposition,oldrotation;
		bool islocal;
		Transform trs;
		public PourWater ( MyBehaviorTree behaviortree , BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo):base(behaviortree)
		{
			Utility.SetTouchMask(Camera.main,( int )LayerInfo.InteractLayerMask);
			boiledwaterscaltaskinfo = boiledwaterscaldtaskinfo;
			sequenceNode = new SequenceNode(bTree);
		}
        /// <summary>
        /// Registers drag handlers only on the kettle whose marker SwitchBoiledWaterTool2
        /// activated, checking fetch_water[3] first.
        /// </summary>
        protected override void OnStart() {
            if (boiledwaterscaltaskinfo.fetch_water[3].gameObject.activeSelf)
            {
                boiledwaterscaltaskinfo.fetch_water[3].GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            }
            else if (boiledwaterscaltaskinfo.fetch_water[4].gameObject.activeSelf)
            {
                boiledwaterscaltaskinfo.fetch_water[4].GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            }
        }
        /// <summary>
        /// Lifts the kettle onto TopCameraLayer while dragging and saves its pose for the
        /// snap-back.
        /// </summary>
        public void OnBeginDrag(GameObject obj , PointerEventData data , GameObject interobj)
		{
			if ( obj.transform == boiledwaterscaltaskinfo.fetch_water [ 3 ] || obj.transform == boiledwaterscaltaskinfo.fetch_water [ 4 ])
			{
				Utility.SetLayer ( obj.gameObject , LayerInfo.TopCameraLayer, true );
				oldposition = obj.transform.position;
				oldrotation = obj.transform.rotation.eulerAngles;
			}
		}
        public void OnDrag(GameObject obj, PointerEventData data, GameObject interobj)
        {
            if (obj.transform == boiledwaterscaltaskinfo.fetch_water[3] || obj.transform == boiledwaterscaltaskinfo.fetch_water[4])
            {
                // A ray from the main camera through the pointer is cast up to farClipPlane
                // against DragLayerMask. The kettle is placed at the hit point, so it follows the
                // surface under the pointer. If nothing is hit, it stays where it was.
                Ray ray = Camera.main.ScreenPointToRay(data.position);


                RaycastHit hitinfo;

                if (Physics.Raycast(ray, out hitinfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    Debug.DrawLine(Camera.main.transform.position, hitinfo.point);
                    obj.transform.position = hitinfo.point;
                    // Dropping is detected while dragging, by collider name: as soon as the ray
                    // hits a collider named like the_container[0], the pour starts.
                    if (hitinfo.collider.name == boiledwaterscaltaskinfo.the_container[0].name)
                    {
                        ChooseTools(obj);
                    }
                }
            }


        }
		
		/// <summary>
		/// Returns the object to InteractLayer and to its saved position whether or not the pour
		/// started. The queued pour steps set the position again afterwards.
		/// </summary>
		public void OnEndDrag(GameObject obj , PointerEventData data , GameObject inerobj)
		{
			Utility.SetLayer(obj.gameObject , LayerInfo.InteractLayer , true);
			obj.transform.position = oldposition;
		}
		protected override BTreeState OnUpdate()
		{
			sequenceNode.Update ();
			
			if ( ispointerend )
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
        /// <summary>
        /// Hides boxplane once the pour node ends.
        /// </summary>
        protected override void OnEnd() {
            boiledwaterscaltaskinfo.boxplane.gameObject.SetActive(false);
        }
        /// <summary>
        /// Queues the pour for whichever kettle was dragged. The sequence runs 1 + 6 + 2 = 9 before
        /// ispointerend is set.
        /// </summary>
        void ChooseTools(GameObject obj)
		{

			if ( obj.transform == boiledwaterscaltaskinfo.fetch_water [ 3 ] )
			{
				// Drag handlers are cleared so the kettle cannot be picked up again while the
				// queued pour runs.
				boiledwaterscaltaskinfo.fetch_water [ 3 ].GetComponent< EventInterface >().SetDragHandler ( null , null , null);
				WaitTimeAction waittimeaction = new WaitTimeAction ( bTree , 1f );
                waittimeaction.SetStartHandler((ActionNode action, object args) => {
                    islocal = true;
                    // Setting the position in the start handler places the kettle at point[0] when
                    // the step begins, overriding the position the drag handlers last wrote. The
                    // 1-second rotate tween matches the 1-length wait.
                    obj.transform.position = boiledwaterscaltaskinfo.point[0].position;
                    LeanTween.rotate(obj.transform.gameObject, boiledwaterscaltaskinfo.point[0].rotation.eulerAngles, 1f);
                    boiledwaterscaltaskinfo.fetch_water[3].GetComponent<Animator>().Play("ShaoShuiHu@KaiGai");
                } );
                waittimeaction.SetEndHandler((ActionNode action, object args) => {
                    boiledwaterscaltaskinfo.fetch_water[3].GetChild(5).gameObject.SetActive(true);
                } );
				sequenceNode.AddNode ( waittimeaction );
				WaitTimeAction waittimeaction1 = new WaitTimeAction ( bTree , 6);
                waittimeaction1.SetStartHandler((ActionNode action, object args) => {
                    TaskMethod.GetInstance().Z_AudioSourcePlay( SoundName.taskreshuisound_beizidaoshui);
                    boiledwaterscaltaskinfo.the_container[0].GetChild(0).gameObject.SetActive(true);
                } );
                // After pouring, the container's second child appears, the kettle's spout child is
                // hidden and its Animator is reset to "New State". The kettle then tweens back to
                // its drag-start rotation and moves to point[20] over 1.5 seconds.
                waittimeaction1.SetEndHandler((ActionNode action, object args) => {
                    boiledwaterscaltaskinfo.the_container[0].GetChild(1).gameObject.SetActive(true);
                    boiledwaterscaltaskinfo.fetch_water[3].GetChild( 5 ).gameObject.SetActive( false);
                    boiledwaterscaltaskinfo.fetch_water[3].GetComponent<Animator>().Play("New State");
                    LeanTween.rotate(obj.transform.gameObject, oldrotation, 1f);
                    LeanTween.move(obj.transform.gameObject, boiledwaterscaltaskinfo.point[20].position, 1.5f);
                } );
				sequenceNode.AddNode ( waittimeaction1 );
				// The final 2-length wait outlasts the 1.5-second move to point[20], so the kettle
				// is hidden only after it arrives.
				WaitTimeAction waittimeaction2 = new WaitTimeAction ( bTree , 2f);
                waittimeaction2.SetEndHandler((ActionNode action, object args) => {
                    boiledwaterscaltaskinfo.fetch_water[3].gameObject.SetActive(false);
                    ispointerend = true;
                } );

				sequenceNode.AddNode ( waittimeaction2);
			}else if ( obj.transform == boiledwaterscaltaskinfo.fetch_water [ 4 ])
			{
				boiledwaterscaltaskinfo.fetch_water [ 4 ].GetComponent< EventInterface >().SetDragHandler ( null , null , null);
				WaitTimeAction waittimeaction = new WaitTimeAction ( bTree , 1f );
                waittimeaction.SetStartHandler((ActionNode action, object args) => {
                    islocal = true;
                    obj.transform.position = boiledwaterscaltaskinfo.point[1].position;
                    LeanTween.rotate(obj.transform.gameObject, boiledwaterscaltaskinfo.point[1].rotation.eulerAngles, 1f);
                } );
                waittimeaction.SetEndHandler((ActionNode action, object args) => {
                    boiledwaterscaltaskinfo.fetch_water[4].GetChild(3).gameObject.SetActive(true);
                } );
				sequenceNode.AddNode ( waittimeaction );
				WaitTimeAction waittimeaction1 = new WaitTimeAction ( bTree , 6);
                waittimeaction1.SetStartHandler((ActionNode action, object args) => {
                    TaskMethod.GetInstance().Z_AudioSourcePlay( SoundName.taskreshuisound_beizidaoshui);
                    boiledwaterscaltaskinfo.the_container[0].GetChild(0).gameObject.SetActive(true);
                } );
                waittimeaction1.SetEndHandler((ActionNode action, object args) => {
                    boiledwaterscaltaskinfo.the_container[0].GetChild(1).gameObject.SetActive(true);
                    boiledwaterscaltaskinfo.fetch_water[4].GetChild(3).gameObject.SetActive(false);
                    LeanTween.rotate(obj.transform.gameObject, oldrotation, 1f);
                    LeanTween.move(obj.transform.gameObject, boiledwaterscaltaskinfo.point[20].position, 1.5f);
                } );
				sequenceNode.AddNode ( waittimeaction1 );
				WaitTimeAction waittimeaction2 = new WaitTimeAction ( bTree , 2f);
                waittimeaction2.SetEndHandler((ActionNode action, object args) => {
                    boiledwaterscaltaskinfo.fetch_water[4].gameObject.SetActive(false);
                    ispointerend = true;
                } );
                
				sequenceNode.AddNode ( waittimeaction2);
			}
		}
	}

	class Antiphlogosis : ActionNode
	{
		BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo;
		SequenceNode sequenceNode;
		bool islocal;
		Vector3 oldposition;
		bool ispointerend;
		public Antiphlogosis (MyBehaviorTree behaviortree , BoiledWaterScaldTaskInfo boiledwaterscaldtaskinfo):base(behaviortree)
		{
			this.boiledwaterscaldtaskinfo = boiledwaterscaldtaskinfo;
		}
        /// <summary>
        /// Resets the hand to hand_Material[1], enables dragging on every treatment and moves
        /// topcamera to other_items[3]'s pose.
        /// </summary>
        protected override void OnStart() {
            boiledwaterscaldtaskinfo.other_items[4].GetComponent<MeshRenderer>().material = boiledwaterscaldtaskinfo.hand_Material[1];
            for (int k = 0; k < boiledwaterscaldtaskinfo.diminish_inflammation.Length; k++)
            {
                boiledwaterscaldtaskinfo.diminish_inflammation[k].GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            }
            sequenceNode = new SequenceNode(bTree);
            boiledwaterscaldtaskinfo.topcamera.position = boiledwaterscaldtaskinfo.other_items[3].position;
            boiledwaterscaldtaskinfo.topcamera.rotation = Quaternion.Euler(boiledwaterscaldtaskinfo.other_items[3].rotation.eulerAngles);

        }
        void OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // These checks index diminish_inflammation[0] to [4], so the array is expected to hold
            // at least five entries. Only those five are lifted and have their start position
            // saved.
            if (obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[0] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[1] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[2] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[3] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[4])
            {
                Utility.SetLayer(obj.gameObject, LayerInfo.TopCameraLayer, true);
                oldposition = obj.transform.position;
            }

            // The pickup sound is chosen by the object's name and plays even if the object is not
            // one of the five checked above.
            playsoundinbegindrag(obj.transform.name);
        }
        void OnDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[0] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[1] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[2] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[3] || obj.transform == boiledwaterscaldtaskinfo.diminish_inflammation[4])
            {
                Ray ray = Camera.main.ScreenPointToRay(data.position);


                RaycastHit hitinfo;

                if (Physics.Raycast(ray, out hitinfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    Debug.DrawLine(Camera.main.transform.position, hitinfo.point);
                    obj.transform.position = hitinfo.point;
                    // As in PourWater, the drop is detected mid-drag, when the ray's hit collider
                    // is named like other_items[2].
                    if (hitinfo.collider.name == boiledwaterscaldtaskinfo.other_items[2].name)
                    {
                        ChooseTools(obj.transform.name);
                    }
                }
            }
        }
        /// <summary>
        /// Restores the layer and the saved position. The treatment is hidden anyway if ChooseTools
        /// ran.
        /// </summary>
        void OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            Utility.SetLayer(obj.gameObject, LayerInfo.InteractLayer, true);
            obj.transform.position = oldposition;
        }
        /// <summary>
        /// Names without a case play nothing.
        /// </summary>
        void playsoundinbegindrag(string Obj_name)
        {
            switch (Obj_name)
            {
                case "XiangZao": TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_feizao); break;
                case "YanShuiRongQi": TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_yanshui); break;
                case "JiangYouPing": TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_jiangyou); break;
                case "YaGao": TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_yagao); break;
                case "FengYouJing": TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_fengyoujing); break;
            }
        }
        /// <summary>
        /// Clears the drag handlers on all treatments first, so only one treatment can be applied.
        /// </summary>
        void ChooseTools(string Obj_name)
        {
            for (int p = 0; p < boiledwaterscaldtaskinfo.diminish_inflammation.Length; p++)
            {
                boiledwaterscaldtaskinfo.diminish_inflammation[p].GetComponent<EventInterface>().SetDragHandler(null, null, null);
            }
            // Each name maps to a fixed trio: "XiangZao" to point[9] with hand_Material[4],
            // "YanShuiRongQi" to point[10] with [3], "JiangYouPing" to point[11] with [5], "YaGao"
            // to point[12] with [0], and "FengYouJing" to point[13] with [2].
            switch (Obj_name)
            {
                case "XiangZao":  TreatHand(boiledwaterscaldtaskinfo.diminish_inflammation[0].gameObject, boiledwaterscaldtaskinfo.point[9].gameObject, boiledwaterscaldtaskinfo.hand_Material[4], oldposition); break;
                case "YanShuiRongQi":  TreatHand(boiledwaterscaldtaskinfo.diminish_inflammation[1].gameObject, boiledwaterscaldtaskinfo.point[10].gameObject, boiledwaterscaldtaskinfo.hand_Material[3], oldposition); break;
                case "JiangYouPing":  TreatHand(boiledwaterscaldtaskinfo.diminish_inflammation[2].gameObject, boiledwaterscaldtaskinfo.point[11].gameObject, boiledwaterscaldtaskinfo.hand_Material[5], oldposition); break;
                case "YaGao":  TreatHand(boiledwaterscaldtaskinfo.diminish_inflammation[3].gameObject, boiledwaterscaldtaskinfo.point[12].gameObject, boiledwaterscaldtaskinfo.hand_Material[0], oldposition); break;
                case "FengYouJing":  TreatHand(boiledwaterscaldtaskinfo.diminish_inflammation[4].gameObject, boiledwaterscaldtaskinfo.point[13].gameObject, boiledwaterscaldtaskinfo.hand_Material[2], oldposition); break;
            }
        }
        void TreatHand(GameObject Old_obj, GameObject New_obj, Material material, Vector3 oldposition)
        {
            Old_obj.SetActive(false);
            WaitTimeAction waitTimeAction = new WaitTimeAction(bTree, 1.3f);
            waitTimeAction.SetStartHandler((ActionNode action, object args) => {
                New_obj.gameObject.SetActive(true);
                if (New_obj.name != boiledwaterscaldtaskinfo.point[10].name)
                {
                    New_obj.GetComponent<Animator>().Play("Start");
                }
                else { New_obj.GetComponent<Animator>().Play("YanShuiRongQi@Di"); }
            } );

            waitTimeAction.SetEndHandler((ActionNode action, object args) => {
                if (New_obj.name != boiledwaterscaldtaskinfo.point[12].name)
                {
                    boiledwaterscaldtaskinfo.other_items[4].GetComponent<MeshRenderer>().material = material;
                }
                else { boiledwaterscaldtaskinfo.point[14].gameObject.SetActive(true); }
            } );

			sequenceNode.AddNode ( waitTimeAction );
			WaitTimeAction waittimeaction1 = new WaitTimeAction ( bTree , 1.1f);
            waittimeaction1.SetEndHandler((ActionNode action, object args) => {
            New_obj.GetComponent<Animator>().Play("New State");
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskreshuisound_juqing07);
            New_obj.gameObject.GetComponent<Animator>().enabled = false;
            LeanTween.move(New_obj, oldposition, 1f);
            // Success is raised 1.1 seconds later by a LeanTween delayed call, just after the
            // 1-second move ends. Counting from the drop, that is about 1.3 + 1.1 + 1.1 = 3.5
            // seconds.
            LeanTween.delayedCall(1.1f , () => {
                   ispointerend = true;
            });
            } );
			sequenceNode.AddNode ( waittimeaction1 );
        }
        /// <summary>
        /// Same tick-and-flag pattern as the other interactive nodes: Running until the delayed
        /// call sets ispointerend.
        /// </summary>
        protected override BTreeState OnUpdate() 
		{
			sequenceNode.Update();
			if (ispointerend)
			{
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}
    }
}
