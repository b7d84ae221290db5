/*
 * Runs a trash-sorting round. A two-state machine goes from CutScene straight into ClassifyTrash.
 * On entry, three random counter objects are placed on counter points, the other trash is placed
 * on floor points, and physics is added after three seconds so everything drops. Scene objects are
 * revealed after a 1.8 s delay. Message listeners count collected items, toggle a drag layer and
 * track dragging of the bone object. Update drives the pet's idle walking and its run towards the
 * bone. When the collected count reaches the trash count, it plays the reward effects and sets the
 * static success flag.
 */
using System.Collections.Generic;
using UnityEngine;
using com.ootii.Messages;
using System;

public class GarbageClassificationTask : SimpleTask
{
    enum State
    {
        CutScene,
        ClassifyTrash,
        End,
    }

    /// <summary>
    /// Built in Start rather than Awake, so Update checks it for null before driving it.
    /// </summary>
    StateMachine<State> m_StateMachine;

    /// <summary>
    /// Static, so it outlives this component. Awake resets it. It becomes true 2 s after every
    /// trash item is collected, or at once when the finish UI back message arrives.
    /// </summary>
    public static bool taskSuccess = false;

    public GameObject[] trashs;
    public GameObject[] ashbins;

    List<GameObject> prefabs;
    /// <summary>
    /// Trash not yet collected. It is filled on entering ClassifyTrash and shrunk by
    /// CheckZaoTaiObject, which uses its size to decide when to start hints.
    /// </summary>
    List<GameObject> listTrashs = new List<GameObject>();

    int destroyedCount = 0;                 // 已经销毁的垃圾数
    /// <summary>
    /// Counts CLASSIFICATION_COLLECTED messages. Update compares it with trashs.Length and resets
    /// it to 0 when they match.
    /// </summary>
    int collected = 0;

    public GameObject dragLayer;
    public Animal animalCom;
    bool isDragingYuGuTou = false;

    /// <summary>
    /// Set when a bone drag ends and consumed by the next Update in which the bone is active. That
    /// Update schedules the pet's run towards it.
    /// </summary>
    bool checkRunToTargetQuickly = false;

    public GameObject yugutouObj;
    bool isTargetDestroyed = false;

    public ParticleSystem particleSystem;

    public Transform[] zhaotaiTransArr;
    public Transform[] floorTransArr;
    public GameObject[] zhaotaiAllObjArr;

    //story
    public string scene1;
    public string scene2;
    public GameObject cutsceneobj;
    public GameObject lajitong1;
    public GameObject lajitong2;
    public Transform renwuPos;
    public Transform rolePos1;
    public Transform rolePos2;
    public GameObject roleObj;
    public bool isStory;

    /// <summary>
    /// Registered instead of CutSceneEnter when isStory is true. Both move straight on to
    /// ClassifyTrash.
    /// </summary>
    void CutStorySceneEnter()
    {
        m_StateMachine.ChangeState(State.ClassifyTrash);
    }

    void CutSceneEnter()
    {
        m_StateMachine.ChangeState(State.ClassifyTrash);
    }

    void CutSceneUpdate()
    {
    }

    void CutSceneExit()
    {
        
    }

    /// <summary>
    /// Positions are assigned at once, while the objects are still hidden. Activation, the camera
    /// switch and the touch mask wait 1.8 s, inside the 2 s view transition, so the player sees
    /// only the finished layout.
    /// </summary>
    void ClassifyTrashEnter()
    {
        UISwitchView.ShowView(2f); 
        LeanTween.delayedCall(1.8f, ()=>{
            if(cutsceneobj != null)
            {   
                Destroy(cutsceneobj);
            }
            roleObj.SetActive(false);
            animalCom.transform.position = renwuPos.position;
            animalCom.animator.Play(animalCom.GetRandomStayAnimation());
            lajitong1.SetActive(true);
            lajitong2.SetActive(true);
            foreach(var v in trashs)
            {
                v.SetActive(true);
            }
            SwitchView("/SaoDi/LaJiFenLei_KeTing_1");
            Utility.SetTouchMask(Camera.main, LayerInfo.UI3dLayerMask | LayerInfo.KeTingInteractLayerMask | LayerInfo.InteractLayerMask);
        });
        // Every trash item starts as uncollected; entering this state twice would add them again.
        listTrashs.AddRange(trashs);
        List<Vector3> zhaotaiList = new List<Vector3>();
        List<Vector3> floorList = new List<Vector3>();
        foreach(var v in zhaotaiTransArr)
        {
            zhaotaiList.Add(v.position);
        }
        foreach(var v in floorTransArr)
        {
            floorList.Add(v.position);
        }
        List<GameObject> tempAllObj = new List<GameObject>();
        GameObject[] tempObjAarr = new GameObject[3];
        // Draws three distinct objects by removing each pick from the candidate pool. For example,
        // with five candidates the draws use Range(0,5), then Range(0,4), then Range(0,3). Both
        // zhaotaiAllObjArr and zhaotaiTransArr need at least three entries.
        for(int i = 0; i < zhaotaiAllObjArr.Length; i++)
        {
            tempAllObj.Add(zhaotaiAllObjArr[i]);
        }
        for(int i = 0; i < 3; i++)
        {
            int tempRan = UnityEngine.Random.Range(0, tempAllObj.Count);
            tempObjAarr[i] = tempAllObj[tempRan];
            tempObjAarr[i].transform.position = zhaotaiList[i];
            tempAllObj.RemoveAt(tempRan);
        }
        // The pool is rebuilt from trashs minus any of the three picks that are also trash. Those
        // items go to floor points by index, so floorTransArr needs at least as many entries as
        // remain.
        tempAllObj.Clear();
        tempAllObj.AddRange(trashs);
        for(int i = 0; i < 3; i++)
        {
            if(tempAllObj.Contains(tempObjAarr[i]))
            {
                  tempAllObj.Remove(tempObjAarr[i]);
            }
        }
        for(int i = 0; i < tempAllObj.Count; i++)
        {
            int tempRan = UnityEngine.Random.Range(0, floorTransArr.Length);
            tempAllObj[i].transform.position = floorList[i];
        }
        // Runs 3 s in, after the 1.8 s reveal, so the trash is visible before it starts to fall.
        Invoke("StartFall", 3f);
    }

    void ClassifyTrashUpdate()
    {
    }

    void ClassifyTrashExit()
    {
    }

    void Awake()
    {
        // Hides the bins and trash until the delayed reveal in ClassifyTrashEnter, and shows the
        // cutscene role at its first pose.
        taskSuccess = false;
        lajitong1.SetActive(false);
        lajitong2.SetActive(false);
        foreach(var v in trashs)
        {
            v.SetActive(false);
        }
        roleObj.SetActive(true);
        roleObj.transform.position = rolePos1.position;
        roleObj.transform.rotation = rolePos1.rotation;
    }

    GameObject GetRandomObj(List<GameObject> listobjs)
    {
        int tempRandom = UnityEngine.Random.Range(0, listobjs.Count);
        GameObject resultObj = listobjs[tempRandom];
        listobjs.RemoveAt(tempRandom);
        return resultObj;
    }

    /// <summary>
    /// Every listener added here is removed in OnDisable with the same handler, so a disabled task
    /// gets no messages.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.AddListener(Events.CLASSIFICATION_YUGUTOU_DRAGING, DragingYuGuTou);
        MessageDispatcher.AddListener(Events.CLASSIFICATION_YUGUTOU_DRAGING_OVER, DragingYuGuTouOver);
        MessageDispatcher.AddListener(Events.CLASSIFICATION_COLLECTED, OnCollected);
        MessageDispatcher.AddListener(Events.CLASSIFICATION_TRASH_BEGIN_DRAG, ShowDragLayer);
        MessageDispatcher.AddListener(Events.CLASSIFICATION_TRASH_END_DRAG, HideDragLayer);
        MessageDispatcher.AddListener(Events.CLICK_ANIMAL_STAY_ANIMATION, ClickAniamlEvent);
        MessageDispatcher.AddListener(Events.CLICK_FINISH_UI_BACK, ClickFinishUI);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener(Events.CLASSIFICATION_YUGUTOU_DRAGING, DragingYuGuTou);
        MessageDispatcher.RemoveListener(Events.CLASSIFICATION_YUGUTOU_DRAGING_OVER, DragingYuGuTouOver);
        MessageDispatcher.RemoveListener(Events.CLASSIFICATION_COLLECTED, OnCollected);
        MessageDispatcher.RemoveListener(Events.CLASSIFICATION_TRASH_BEGIN_DRAG, ShowDragLayer);
        MessageDispatcher.RemoveListener(Events.CLASSIFICATION_TRASH_END_DRAG, HideDragLayer);
        MessageDispatcher.RemoveListener(Events.CLICK_ANIMAL_STAY_ANIMATION, ClickAniamlEvent);
        MessageDispatcher.RemoveListener(Events.CLICK_FINISH_UI_BACK, ClickFinishUI);
    }

    void OnCollected(IMessage message)
    {
        collected++;
        // The payload is read with `as`. A non-GameObject payload still counts as collected and
        // still runs the hint check.
        CheckZaoTaiObject(message.Data as GameObject);
    }

    void CheckZaoTaiObject(GameObject obj)
    {
        if(listTrashs.Contains(obj))
        {
            listTrashs.Remove(obj);
        }
        // Hints start once the uncollected count drops to the number of counter objects. For
        // example, with 5 counter objects and 6 trash left, collecting one leaves 5, so each
        // counter object still uncollected starts pulsing.
        if(listTrashs.Count <= zhaotaiAllObjArr.Length)
        {
            for(int i = 0; i < zhaotaiAllObjArr.Length; i++)
            {
                GameObject tempObj = zhaotaiAllObjArr[i];
                if(listTrashs.Contains(tempObj))
                {
                    tempObj.GetComponent<Trash>().ShowHint();
                }
            }
        }
    }

    void Start()
    {
        m_StateMachine = new StateMachine<State>();
        if(isStory)
        {
            m_StateMachine.Register(State.CutScene, CutStorySceneEnter, CutSceneUpdate, CutSceneExit);
        }
        else
        {
            m_StateMachine.Register(State.CutScene, CutSceneEnter, CutSceneUpdate, CutSceneExit);
        }
        m_StateMachine.Register(State.ClassifyTrash, ClassifyTrashEnter, ClassifyTrashUpdate, ClassifyTrashExit);

        m_StateMachine.ChangeState(State.CutScene);
    }

    void StartFall()
    {
        foreach (GameObject trash in trashs)
        {
            // Trash has no Rigidbody until now, so it stays where ClassifyTrashEnter put it. Drag
            // 3 slows the fall, and the frozen X keeps items in their lane.
            Rigidbody rigid = trash.AddComponent<Rigidbody>();
            rigid.drag = 3;
            rigid.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
            rigid.constraints = RigidbodyConstraints.FreezePositionX;
        }
        // Backdating by 4 s makes the first idle walk happen about 2 s later, because the walk
        // threshold is 6 s. While lastTime is 0, before this call, the idle checks do nothing.
        lastTime = Time.realtimeSinceStartup - 4;
    }
    float lastTime;
    LTDescr runToTargetDescr;
    void Update()
    {
        if(m_StateMachine != null)
        {
            m_StateMachine.Update();
        }
        
        // While the bone is shown, a finished drag takes priority over idle walking. Otherwise the
        // pet walks every 6 s since the last reset.
        if(yugutouObj != null && yugutouObj.activeSelf)
        {
            if(checkRunToTargetQuickly)
            {
                // Resetting the timer here delays idle walking for 6 s after a drag ends.
                lastTime = Time.realtimeSinceStartup;
                checkRunToTargetQuickly = false;
                if(runToTargetDescr != null)
                {
                    // Only one delayed run is pending at a time; a newer drag replaces the older
                    // one.
                    LeanTween.cancel(runToTargetDescr.id);
                    runToTargetDescr = null;
                }
                runToTargetDescr = LeanTween.delayedCall(0.5f, ()=>{
                    // The distance is measured in the XZ plane, so height differences are ignored.
                    // The pet runs only if it is more than 0.2 units from the bone.
                    float disPlane = Vector2.Distance(new Vector2(yugutouObj.transform.position.x, yugutouObj.transform.position.z), new Vector2(animalCom.transform.position.x, animalCom.transform.position.z));
                    if(disPlane > 0.2f)
                    {
                        animalCom.StartRun(yugutouObj.transform.position, false, true); 
                    }
                    runToTargetDescr = null;
                });
            }
            else
            {
                if(lastTime != 0 && Time.realtimeSinceStartup - lastTime > 6)
                {
                    lastTime = Time.realtimeSinceStartup;
                    animalCom.Walk();
                }
            }
        }
        else
        {
            if(lastTime != 0 && Time.realtimeSinceStartup - lastTime > 6)
            {
                lastTime = Time.realtimeSinceStartup;
                animalCom.Walk();
            }
        }

        if (collected == trashs.Length)
        {
            // Resetting to 0 makes the celebration fire once for the full set instead of every
            // frame.
            collected = 0;
            if (particleSystem)
            {
                particleSystem.Play();
                EffectSound.PlaySound(SoundName.share_starflash);
            }
            TaskManager.PlayAudioOK();
            // The 2 s delay lets the effect and audio play before the success flag is seen.
            LeanTween.delayedCall(2f, () =>
            {
                taskSuccess = true;
            });
        }
    }

    void CompleteTask()
    {
    }

    /// <summary>
    /// Driven by Trash's begin-drag message. HideDragLayer answers the matching end-drag message.
    /// </summary>
    void ShowDragLayer(IMessage message)
    {
        dragLayer.SetActive(true);
    }

    void HideDragLayer(IMessage message)
    {
        dragLayer.SetActive(false);
    }

    void DragingYuGuTou(IMessage message)
    {
        isDragingYuGuTou = true;
    }
    /// <summary>
    /// Besides ending the drag, this arms the quick run towards the bone on the next Update.
    /// </summary>
    void DragingYuGuTouOver(IMessage message)
    {
        isDragingYuGuTou = false;
        checkRunToTargetQuickly = true;
        EffectSound.PlaySound(SoundName.pet_dogwangwang);
    }

    /// <summary>
    /// Tapping the pet restarts the 6 s idle-walk timer.
    /// </summary>
    void ClickAniamlEvent(IMessage message)
    {
        lastTime = Time.realtimeSinceStartup;
    }
    void ClickFinishUI(IMessage message)
    {
        taskSuccess = true;
    }

    void OnDestroy()
    {
    }
}
