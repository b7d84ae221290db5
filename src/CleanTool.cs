/*
 * Gathers Trash objects with a cleaning tool. When a trash collider enters the trigger, tool type
 * 0 hides the trash at once and broadcasts TRASH_HAS_BEEN_COLLECTED, while types 1 and 2 tween it
 * into CleanToolRoot and hide it when it arrives. With auto set, Update keeps calling
 * FindNextTrash while the tool runs, which steers CleanToolRoot toward the first active entry in
 * trash. StartClean, StopClean and the AutoClean toggle switch isRunning, the looping sound and
 * the effect object. The two LeanTween handles, mMoveDescr and mMoveTrashDescr, are shared state:
 * null means no tween of that kind is in progress.
 */
using UnityEngine;
using com.ootii.Messages;

public class CleanTool : MonoBehaviour
{
    /// <summary>
    /// Only when true does Update search for trash by itself and AutoClean respond; OnDisable also
    /// checks it before stopping the sound.
    /// </summary>
    public bool auto = false;
    public GameObject CleanToolRoot;

    [HideInInspector]
    public Trash[] trash;

    //工具类型
    public int CleanToolType = 0; // 0简单吸取, 1智能到达, 2扫地

    public GameObject effectCleanToolObj;

    public bool isRunning = false;

    /// <summary>
    /// Fraction of its current scale that a pulled-in trash object shrinks to; with 0.1, a scale of
    /// 1 ends at 0.1.
    /// </summary>
    public float endScale = 0.1f;

    /// <summary>
    /// Seconds a trash object takes to fly into CleanToolRoot for tool types 1 and 2.
    /// </summary>
    public float xilitime = 0.1f;

    /// <summary>
    /// Non-null while a trash object is being pulled in; Update waits for it to clear before
    /// steering to the next target.
    /// </summary>
    private LTDescr mMoveTrashDescr;

    void Start()
    {
        
    }

    void Update()
    {
        if (auto && isRunning && mMoveTrashDescr == null)
        {
            FindNextTrash();
        }
    }

    /// <summary>
    /// Travel speed of CleanToolRoot in units per second: a trash 1.5 units away takes 1.5 / 0.3 =
    /// 5 seconds.
    /// </summary>
    private const float speed = 0.3f;
    private LTDescr mMoveDescr;
    public void AutoClean()
    {
        if (auto)
        {
            if (isRunning)
            {
                isRunning = false;
                EffectSound.StopSound(SoundName.taskcleansound_jqr1);

                if (mMoveDescr != null)
                {
                    LeanTween.cancel(mMoveDescr.id);
                    mMoveDescr = null;
                }
            }
            else
            {
                isRunning = true;
                EffectSound.PlaySound(SoundName.taskcleansound_jqr_kaiji, false);
                // The start-up sound plays once, and the looping sound takes over after 0.5 s.
                LeanTween.delayedCall(0.5f, () =>
                {
                    EffectSound.StopSound(SoundName.taskcleansound_jqr1);
                    EffectSound.PlaySound(SoundName.taskcleansound_jqr1, true);
                });
            }
        }
    }

    public void StartClean()
    {
        isRunning = true;
        EffectSound.PlaySound(SoundName.taskcleansound_jqr_kaiji, false);
        LeanTween.delayedCall(0.5f, () =>
        {
            EffectSound.StopSound(SoundName.taskcleansound_jqr1);
            EffectSound.PlaySound(SoundName.taskcleansound_jqr1, true);
        });

        effectCleanToolObj.SetActive(true);
    }

    public void StopClean()
    {
        isRunning = false;
        EffectSound.StopSound(SoundName.taskcleansound_jqr1);

        if (mMoveDescr != null)
        {
            LeanTween.cancel(mMoveDescr.id);
            mMoveDescr = null;
        }

        effectCleanToolObj.SetActive(false);
    }

    void OnTriggerEnter(Collider collider)
    {
        var obj = collider.gameObject;

        var t = obj.GetComponent<Trash>();
        if (t != null)
        {
            switch (CleanToolType)
            {
                case 0:
                    // Type 0 collects instantly, and in this method it is the only branch that
                    // sends TRASH_HAS_BEEN_COLLECTED, with the trash's Transform as data.
                    obj.SetActive(false);
                    MessageDispatcher.SendMessageData(Events.TRASH_HAS_BEEN_COLLECTED, obj.transform);
                    break;
                case 1:
                case 2:
                    {

                        // Stops the root's travel so it holds still while the trash is drawn in;
                        // the search resumes once mMoveTrashDescr clears.
                        if (mMoveDescr != null)
                        {
                            LeanTween.cancel(mMoveDescr.id);
                            mMoveDescr = null;
                        }
                        mMoveTrashDescr = LeanTween.move(obj, CleanToolRoot.transform.position, xilitime).setOnComplete(()=> {
                            obj.SetActive(false);
                            mMoveTrashDescr = null;
                        });

                        // Shrinking runs at the same time as the move, over a fixed 0.1 s whatever
                        // xilitime is.
                        LeanTween.scale(obj, obj.transform.localScale * endScale, 0.1f);
                    }
                    break;

                default:
                    break;
            }
        }
    }

    private void FindNextTrash()
    {
        if (mMoveDescr != null)
        {
            return;
        }

        var t = GetNextTrash();
        float time = 1f;
        if (t != null)
        {
            var dis = Vector3.Distance(CleanToolRoot.transform.position, t.transform.position);
            time = dis / speed;
            // The tween follows the trash's Transform. Its completion clears mMoveDescr, so the
            // next Update can pick the next target.
            mMoveDescr = LeanTween.move(CleanToolRoot, t.transform.transform, time).setOnComplete(() =>
            {
                mMoveDescr = null;
            });
        }
    }

    /// <summary>
    /// Returns the first active element of trash in array order. It returns null when the array is
    /// unassigned or every entry is inactive, so trash already hidden by collection is skipped.
    /// </summary>
    private Trash GetNextTrash()
    {
        Trash t = null;
        if (trash != null)
        {
            foreach (var item in trash)
            {
                if (item.gameObject.activeSelf)
                {
                    return item;
                }
            }
        }
        return t;
    }

    void OnDisable()
    {
        if (auto)
        {
            EffectSound.StopSound ("tasksaodi/taskcleansound_jqr");
        }
    }
}
