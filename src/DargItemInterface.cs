/*
 * Handles dragging an item whose sounds come from the "Item" data table row named after this
 * GameObject. Beginning a drag shows the optional drag plane and plays the item's audio and sound.
 * While dragging, the object moves to wherever the pointer ray hits the drag layer. Ending the
 * drag hides the plane again. PlayOK and PlayError are protected helpers for subclasses to voice a
 * right or wrong placement.
 */
using UnityEngine;
using System;
using System.Collections;

[DisallowMultipleComponent]
public class DargItemInterface : EventInterface
{
    public GameObject dragPlane = null;

    /// <summary>
    /// Row from the "Item" table, looked up once in Awake; when it is null, every sound helper does
    /// nothing.
    /// </summary>
    private Hashtable ItemTemplate = null;
    private GameObject targetGO = null;
    private Vector3 targetOldScale;

    /// <summary>
    /// Number of errors after which ShowHint turns the hint on.
    /// </summary>
    public int errorMaxCount = 3;
    private int errorCount = 0;
    private bool isShowHint = false;

    public GameObject targetGameObject
    {
        get { return targetGO; }
        set
        {
            targetGO = value;
            // The setter reads value.transform, so value must not be null; the scale it records is
            // the one the target had at assignment.
            targetOldScale = value.transform.localScale;
        }
    }

    public virtual void Awake()
    {
        // DataManager must have loaded the table before this runs; otherwise GetData logs an error
        // and returns null.
        ItemTemplate = DataManager.Instance.GetData("Item", "name", this.gameObject.name);
        if (ItemTemplate == null)
        {
            Debug.LogWarningFormat("ItemTemplate {0} not found", this.gameObject.name);
        }
    }

    // Use this for initialization
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
        
	}

    public override void OnBeginDragForInternal(GameObject gmObj, UnityEngine.EventSystems.PointerEventData data)
    {
        base.OnBeginDragForInternal(gmObj, data);



        ShowDragPlane(true);
        PlayItemAudio();
        PlayItemSound();
        ShowHint();
    }

    public override void OnDragForInternal(GameObject gmObj, UnityEngine.EventSystems.PointerEventData data)
    {
        base.OnDragForInternal(gmObj, data);

        var ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit rhInfo;
        // Only colliders on the drag layer mask within the camera's far clip distance count; when
        // nothing is hit, the object keeps its last position.
        if (Physics.Raycast(ray, out rhInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
        {
            base.gameObject.transform.position = rhInfo.point;
        }
            
    }

    public override void OnEndDragForInternal(GameObject gmObj, UnityEngine.EventSystems.PointerEventData data)
    {
        // The hint and the plane are cleared before the base handler runs.
        StopHint();

        ShowDragPlane(false);
       
        base.OnEndDragForInternal(gmObj, data);
    }

    protected void PlayItemAudio()
    {
        if (ItemTemplate != null)
        {
            EffectSound.PlaySound((string)ItemTemplate["audio"],false);
        }
    }

    protected void PlayItemSound()
    {
        if (ItemTemplate != null)
        {
            EffectSound.PlaySound((string)ItemTemplate["sound"], false);
        }
    }

    protected void PlayOK()
    {
        if (ItemTemplate != null)
        {
            ArrayList soundArray = (ArrayList)ItemTemplate["sound_ok"];
            if (soundArray == null || soundArray.Count < 1)
            {
                return;
            }

            // Integer Random.Range excludes its upper bound, so with three clips this picks 0, 1
            // or 2.
            int index = UnityEngine.Random.Range(0, soundArray.Count);

            EffectSound.PlaySound((string)soundArray[index], false);
        }
    }

    protected void PlayError()
    {
        if (ItemTemplate != null)
        {
            EffectSound.PlaySound((string)ItemTemplate["sound_error"], false);
            // An error plays both the "sound_error" and the "audio_error" entry.
            EffectSound.PlaySound((string)ItemTemplate["audio_error"], false);
        }
    }

    void ShowDragPlane(bool isshow)
    {
        if (dragPlane != null)
        {
            dragPlane.SetActive(isshow);
        }
    }

    /// <summary>
    /// 碰撞出错误时，显示提示
    /// </summary>
    void ShowHint()
    {
        // This is the same as errorCount >= errorMaxCount; isShowHint is never cleared in this
        // class, so once set the hint stays on.
        if (errorCount > errorMaxCount - 1)
        {
            isShowHint = true;
        }

        if (isShowHint)
        {
        }
    }

    void StopHint()
    {
    }
}
