/*
 * Plays the star reward animation after a task group is finished. FinishAllTask opens the Lua task
 * UI. After 0.5 s it opens this tip with the current total and the stars for the next group, and
 * it schedules a task list refresh timed after the animation. Start waits 0.1 s, finds the three
 * star slots in the task UI, and flies three star graphics to convergePivot; the third arrival
 * plays a sound and shows the pivot. Tapping the pivot flies it to the target star, adds the
 * reward to the shown count, and closes the tip after timeDelay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarsAddTip : UIBase,IPointerClickHandler {
    public Text textStars;
    public Transform transTargetStar;
    public GameObject objRewardStar;
    /// <summary>
    /// Static slots reassigned in each Awake, so they point at the newest instance's StarPoint
    /// children.
    /// </summary>
    public static GameObject cloneStar_01;
    public static GameObject cloneStar_02;
    public static GameObject cloneStar_03;

    public RectTransform convergePivot;
    private Vector3 starScale = new Vector3(0.7f, 0.7f, 0);
    private int curStars;
    private int rewardStars;

    private GameObject[] arrobjs;
    private int curIndex;

    private Transform starPos_01;
    private Transform starPos_02;
    private Transform starPos_03;
    public float timeElapse = 0.5f;
    public float timeDelay = 0.5f;
    /// <summary>
    /// Source for the star sound clips, taken from this object in Awake.
    /// </summary>
    private AudioSource audio;

    public static void FinishAllTask() {
        LuaFramework.Util.CallMethod("UITask", "OpenUI");
        LeanTween.delayedCall(0.5f, () => {
            // Reward for the group being counted: today's finished group count plus one is passed
            // to GetStars.
            int iStep = StarsManager.Instance.GetStars(StarsManager.Instance.GetTodayFinishedGroupTaskCount() + 1);
            UIStarsAddTip tip = UIStarsAddTip.OpenUI(new object[] { StarsManager.Instance.GetTotalStarsCount(), iStep });
            com.ootii.Messages.MessageDispatcher.SendMessage(Events.ONE_GROUP_TASK_FINISHED);
            
            // The refresh delay scales with the reward. Example: timeElapse 0.5, 3 stars and
            // timeDelay 0.5 give 2 s.
            float timeAdd = tip.timeElapse * iStep + tip.timeDelay;
            LeanTween.delayedCall(timeAdd, () => {
                LuaFramework.Util.CallMethod("TaskInterface", "RefreshTaskList");
            });

        });

    }
    public static UIStarsAddTip OpenUI(object[] paramArr) {
        UIStarsAddTip uitask = LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/StarAdd/UIStarsAddTip").GetComponentInChildren<UIStarsAddTip>();
        uitask.uibaseParams = paramArr;
        return uitask;
    }
    public static void CloseUI() {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/StarAdd/UIStarsAddTip");
    }

    void Awake(){
        audio = this.transform.GetComponent<AudioSource>();
        cloneStar_01 = this.transform.Find("StarPoint/pos01").gameObject;
        cloneStar_02 = this.transform.Find("StarPoint/pos02").gameObject;
        cloneStar_03 = this.transform.Find("StarPoint/pos03").gameObject;
    }

    void Start() {
        // The lookups below run 0.1 s after Start and search this object's root for the UITask
        // hierarchy.
        LeanTween.delayedCall(0.1f, () => {

            starPos_01 = this.transform.root.Find("UITask/BgImg/Panel/BgStar1");
            starPos_02 = this.transform.root.Find("UITask/BgImg/Panel/BgStar2");
            starPos_03 = this.transform.root.Find("UITask/BgImg/Panel/BgStar3");
        
            // Params are [0] the current total and [1] the stars earned; both must be boxed ints.
            curStars = (int)uibaseParams[0];
            rewardStars = (int)uibaseParams[1];
            textStars.text = curStars + string.Empty;
        
            // Only the array's length is used; ChangeStarsCount adds it to the shown count.
            arrobjs = new GameObject[rewardStars];
        
            // Hides the first child of each task UI star slot while the flying copies move.
            starPos_01.GetChild(0).gameObject.SetActive(false);
            starPos_02.GetChild(0).gameObject.SetActive(false);
            starPos_03.GetChild(0).gameObject.SetActive(false);
            
            cloneStar_01.transform.GetChild(0).gameObject.SetActive(true);
            cloneStar_02.transform.GetChild(0).gameObject.SetActive(true);
            cloneStar_03.transform.GetChild(0).gameObject.SetActive(true);

            // All three stars travel for timeElapse × 2 seconds. The first two only hide and reset
            // on arrival; the third also plays a sound and shows the pivot.
            LeanTween.move(cloneStar_01.transform.GetChild(0).gameObject, convergePivot.position, timeElapse * 2).setOnComplete(CallbackMethodFlash).setOnCompleteParam(cloneStar_01.transform.GetChild(0).gameObject);
            LeanTween.move(cloneStar_02.transform.GetChild(0).gameObject, convergePivot.position, timeElapse * 2).setOnComplete(CallbackMethodFlash).setOnCompleteParam(cloneStar_02.transform.GetChild(0).gameObject);
            LeanTween.move(cloneStar_03.transform.GetChild(0).gameObject, convergePivot.position, timeElapse * 2).setOnComplete(callbackMethod).setOnCompleteParam(cloneStar_03.transform.GetChild(0).gameObject);
        });

    }

    private void ChangeStarsCount(object obj){
        ((GameObject)obj).SetActive(false);
        // Example: a shown count of 12 with a reward of 3 becomes 15.
        curStars += arrobjs.Length;
        textStars.text = curStars + string.Empty;

        LeanTween.delayedCall(timeDelay, () => {
            CloseUI();
            // Clears UITask2's shown flag once the tip closes.
            UITask2.isShow = false;
        });
    }

    /// <summary>
    /// 星星光芒动画效果
    /// </summary>
    /// <param name="obj"></param>
    private void CallbackMethodFlash(object obj){
        ((GameObject)obj).SetActive(false);
        ((GameObject)obj).transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Completion of the third star: it hides and resets like the others, then plays the stargo
    /// clip and reveals the pivot.
    /// </summary>
    private void callbackMethod(object obj){
        ((GameObject)obj).SetActive(false);
        ((GameObject)obj).transform.localPosition = Vector3.zero;       
        AudioClip distance_clip = SoundName.CreateAudioClip(SoundName.stargo);
        audio.clip = distance_clip;
        audio.Play();

        // 会聚点出现
        convergePivot.gameObject.SetActive(true);
    }

    public void OnPointerClick(PointerEventData eventData) {
        // Reacts only when the object under the pointer has the pivot's name; clicks elsewhere on
        // the panel are ignored.
        if (eventData.pointerEnter.gameObject.name== convergePivot.name) {
            AudioClip distance_clip = SoundName.CreateAudioClip(SoundName.starok);
            audio.clip = distance_clip;
            audio.Play();
            // Shrinks the pivot to half size over 1 s while it moves to the target star's local
            // position; ChangeStarsCount runs when the move ends.
            LeanTween.scale(convergePivot.gameObject, new Vector3(0.5f, 0.5f, 0f), 1f);
            LeanTween.moveLocal(convergePivot.gameObject, transTargetStar.localPosition, 1f).setOnComplete(ChangeStarsCount).setOnCompleteParam(convergePivot.gameObject);
        }
    }
}
