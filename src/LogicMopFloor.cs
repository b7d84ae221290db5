/*
 * Runs the mop-floor scene. Awake builds the stain-cleaning logic and the dog behaviour tree,
 * routes the mop's drag events and the stain triggers into them, and pauses the wiping sound until
 * wiping starts. Drag start and drag end write the IsDrag blackboard flag and reset the tree. A
 * collider whose parent has a given name entering a stain trigger sets IsCollideStain at most once
 * per ten-second window. Update ticks the tree until cleaning reports success, then resets it once
 * and stops.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LogicMopFloor : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null outside this component's lifetime.
    /// </summary>
    public static LogicMopFloor Instance = null;

    /// <summary>
    /// These hashes can use constants declared further down, because const values are fixed at
    /// compile time.
    /// </summary>
    public static int Anim_A_run_ID = Animator.StringToHash(Anim_A_run);
    public static int Anim_B_paw_ID = Animator.StringToHash(Anim_B_paw);
    public static int Anim_A_play_ID = Animator.StringToHash(Anim_A_play);

    public const float moveSpeed = 1f;
    public const string Anim_A_run = "A_run";
    public const string Anim_B_paw = "B_paw";
    public const string Anim_A_play = "A_play";
    public const string Anim_B_sit_high = "B_sit_high";
    public const string Anim_C_idle = "C_idle";
    public const string Anim_BtoA = "BtoA";
    public const string Param_APlaytoBPaw = "APlaytoBPaw";
    public const string Param_ARuntoBPaw = "ARuntoBPaw";
    public const string IsCollideStain = "IsCollideStain";
    public const string IsDrag = "IsDrag";
    public const float StopDistance = 0.4f;

    [HideInInspector]
    public bool handleSuccess = false;

    private MopFloorTaskInfo mopTaskInfo;
    private CleanStain cleanStain;

    private MyBehaviorTree dogTree;

    void Awake()
    {
        Instance = this;

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask);
        mopTaskInfo = MopFloorTaskInfo.Instance;
        cleanStain = new CleanStain(mopTaskInfo);

        var eventInter = mopTaskInfo.mopTran.GetComponent<EventInterface>();
        eventInter.SetDragHandler(OnBeginDragMop, OnDragMop, OnEndDragMop);

        var childCnt = mopTaskInfo.stainAllTran.childCount;
        for (int i = 0; i < childCnt; i++)
        {
            var child = mopTaskInfo.stainAllTran.GetChild(i);
            var trigger = child.GetComponentInChildren<StainTrigger>();
            if (trigger != null)
            {
                trigger.enterHandler = OnTriggerEnterHandler;
            }
        }
        // The sound is started looping and paused at once, so CleanStain can toggle it with
        // ResumeSound and PauseSound during drags.
        EffectSound.PlaySound(SoundName.tasktuodisound_td, true);
        EffectSound.PauseSound(SoundName.tasktuodisound_td);

        dogTree = new MyBehaviorTree(string.Empty);
        var rootNode = new DogLogicAction(dogTree);
        dogTree.SetRootNode(rootNode);
        var mopTrigger = mopTaskInfo.transform.Find("ConfigMop/Home_Tuobatong01");
        mopTrigger.gameObject.SetActive(false);
    }

	void OnDestroy()
	{
		EffectSound.StopSound(SoundName.tasktuodisound_td);
		Instance = null;
		Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
	}
	
	void Update()
    {
		if (!handleSuccess)
        {
			// Once success is seen the tree is reset a single time; handleSuccess then stays true,
			// so neither the tree nor this check runs again.
			handleSuccess = cleanStain.IsSuccess();
			if(handleSuccess)
            {
                dogTree.Reset();
            }
            else
            {
                dogTree.Update();
            }
        }
    }

    public void OnBeginDragMop(GameObject obj, PointerEventData data, GameObject interObj)
    {
		cleanStain.OnBeginDragMop(obj, data, interObj);
        dogTree.GetBlackboard().SetData(IsDrag, true);
        // The flag is written before the reset, so the dog action reads the new drag state on its
        // next start.
        dogTree.Reset();
    }

    public void OnDragMop(GameObject obj, PointerEventData data, GameObject interObj)
    {
		cleanStain.OnDragMop(obj, data, interObj);
	}

    public void OnEndDragMop(GameObject obj, PointerEventData data, GameObject interObj)
    {
        cleanStain.OnEndDragMop(obj, data, interObj);
        dogTree.GetBlackboard().SetData(IsDrag, false);
        dogTree.Reset();
    }

    private void OnTriggerEnterHandler(GameObject trigger,Collider other)
    {
        var objName = other.transform.parent.gameObject.name;
        // footPrint works as a cooldown: after one accepted contact it stays false until the
        // ten-second LeanTween delay restores it, and contacts in that window are ignored.
        if (objName == "Char_XiaoGou" && footPrint)
        {
            footPrint = false;
            LeanTween.delayedCall(10, () => { footPrint = true; });
            dogTree.GetBlackboard().SetData(IsCollideStain, true);
            dogTree.Reset();
        }
    }
    /// <summary>
    /// Starts true so the first contact is accepted.
    /// </summary>
    private bool footPrint = true;

    /// <summary>
    /// Registers a stain created after start-up with the cleaning list; no trigger handler is
    /// attached to it here.
    /// </summary>
    public void AddStainTran(Transform stainTran)
    {
        cleanStain.AddStainTran(stainTran);
    }
}
