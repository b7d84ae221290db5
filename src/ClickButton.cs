/*
 * Waits for a click on ToiletButton and then plays a timed sequence. The foam material's alpha
 * fades from 1 to 0 over two seconds, the germs are hidden, and Goods[3]'s children and Animator
 * are shown. After another 1.6 seconds those children are hidden and matong_effects is shown, and
 * after a final two seconds the node reports Success. Once isenter is set, any later click is
 * ignored, so the sequence is built only once.
 */
using UnityEngine;

internal class ClickButton : ActionNode
{
    private CleanFaucetInfo cleanfaucetinfo;
    private SequenceNode sequence;
    private bool isSuccess = false;
    /// <summary>
    /// A fresh instance made in OnStart. RemovePaoMo resets this instance only.
    /// </summary>
    FoamArea1 foamAreaForCulery;
    Transform foamTranForCulery;
    Material foamMatForCulery;
    public bool isenter = false;
    private static System.Action irn;

    public ClickButton(MyBehaviorTree behaviortree, CleanFaucetInfo cleanfaucetinfo) : base(behaviortree, null, null)
    {
        this.cleanfaucetinfo = cleanfaucetinfo;
    }

    protected override void OnStart()
    {
        sequence = new SequenceNode(bTree, string.Empty);

        foamTranForCulery = cleanfaucetinfo.Goods[1].transform.Find("FoamForCulery");
        // Reading Renderer.material gives this renderer its own material instance, so the fade
        // below changes that copy and leaves the shared asset alone.
        foamMatForCulery = foamTranForCulery.GetComponent<Renderer>().material;
        foamAreaForCulery = new FoamArea1();
        cleanfaucetinfo.ToiletButton.GetComponent<EventInterface>().SetClickHandler(OnClick);
    }

    //去除泡沫的办法
    public void RemovePaoMo()
    {
        foamAreaForCulery.Reset();
    }

    private void OnClick(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interobj)
    {
        // The button is matched by transform name rather than by reference.
        if (data.pointerEnter != null && data.pointerEnter.transform.name == cleanfaucetinfo.ToiletButton.transform.name && !isenter)
        {
            isenter = true;
            if (cleanfaucetinfo.handGesture.activeSelf)
            {
                cleanfaucetinfo.handGesture.SetActive(false);
            }
            Debug.Log("Button");

            cleanfaucetinfo.Goods[2].GetComponent<Animator>().Play("button");
            // The returned node is not used. The waits are appended to the shared sequence, which
            // OnUpdate advances.
            sequencefunction();
        }
    }

    SequenceNode sequencefunction()
    {
        WaitTimeAction waitTimeAction = new WaitTimeAction(bTree, 2f);
        // The start handler runs when the first wait begins. The two-second tween matches the
        // wait's length, and RemovePaoMo runs when the tween completes.
        waitTimeAction.SetStartHandler((ActionNode action, object args) =>
        {
            LeanTween.value(1, 0, 2).setOnUpdate((float vl) =>
            {
                foamMatForCulery.color = new Color(foamMatForCulery.color.r, foamMatForCulery.color.g, foamMatForCulery.color.b, vl);
            }).setOnComplete(() =>
            {
                RemovePaoMo();
            });

            cleanfaucetinfo.Goods[2].GetChild(0).GetChild(3).gameObject.SetActive(false);
            cleanfaucetinfo.Other.GetChild(0).gameObject.SetActive(false);
            cleanfaucetinfo.Goods[3].gameObject.SetActive(true);
        }, null);
        waitTimeAction.SetEndHandler((ActionNode action, object args) =>
        {
            // The end handler runs once the first two seconds have passed: all germs are hidden
            // and every child of Goods[3] is shown.
            for (int i = 0; i < cleanfaucetinfo.Germ.Length; i++)
            {
                cleanfaucetinfo.Germ[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < cleanfaucetinfo.Goods[3].childCount; i++)
            {
                cleanfaucetinfo.Goods[3].GetChild(i).gameObject.SetActive(true);
            }
            cleanfaucetinfo.Goods[3].GetComponent<Animator>().enabled = true;
            // The rinse sound starts half a second after Goods[3]'s animation is turned on.
            LeanTween.delayedCall(0.5f,()=> {
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskshuamatong_shuamatong_chongshui);
            });
        }, null);
        sequence.AddNode(waitTimeAction);

        WaitTimeAction waitTimeAction1 = new WaitTimeAction(bTree, 1.6f);
        waitTimeAction1.SetEndHandler((ActionNode action, object args) =>
        {
            for (int i = 0; i < cleanfaucetinfo.Goods[3].childCount; i++)
            {
                cleanfaucetinfo.Goods[3].GetChild(i).gameObject.SetActive(false);
            }
            cleanfaucetinfo.matong_effects.gameObject.SetActive(true);
        }, null);
        sequence.AddNode(waitTimeAction1);

        // Success is reached about 5.6 seconds after the click (2 + 1.6 + 2).
        WaitTimeAction waitTimeAction2 = new WaitTimeAction(bTree, 2f);
        waitTimeAction2.SetEndHandler((ActionNode action, object args) =>
        {
            isSuccess = true;
        }, null);
        sequence.AddNode(waitTimeAction2);
        return sequence;
    }


    protected override BTreeState OnUpdate()
    {
        sequence.Update();
        if (isSuccess)
        {
            return BTreeState.Success;
        }
        return BTreeState.Running;
    }

    protected override void OnEnd()
    {
        // Clears the click handler so further presses do nothing after the node ends.
        cleanfaucetinfo.ToiletButton.GetComponent<EventInterface>().SetClickHandler(null);
    }
}
