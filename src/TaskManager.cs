/*
 * Drives the current task's behavior tree once per frame and forwards language changes to every
 * loaded task record. Init adds the component to the GameMain object. Awake publishes Instance and
 * subscribes to the language event. SetCurTaskData replaces the tree that Update runs, and a null
 * tree stops the updates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

public class TaskManager : MonoBehaviour
{

    public static TaskManager Instance = null;
    public static List<TaskRecord> taskRecordList = new List<TaskRecord>();
    public static string[] taskOkArr = new string[]
        {
            SoundName.ok_jixunuli,
            SoundName.ok_nizhenbang,
            SoundName.ok_nizhenliaobuqi,
            SoundName.ok_taibangla,
            SoundName.ok_zuodezhenhao
        };

    const string CurTaskData = "CurTaskData";
    const string TaskRefreshTime = "TaskRefreshTime";


    List<TaskData> curTaskDataList = new List<TaskData>();
    TaskData curTaskData;
    MyBehaviorTree curTaskBTree;

    DateTime beginDTime = DateTime.Now;
    /// <summary>
    /// 60 × 60 × 4 = 14400 seconds.
    /// </summary>
    long spanSecond = 60 * 60 * 4;//4小时刷新

    public static void Init()
    {
        GameMain.Instance.gameObject.AddComponent<TaskManager>();
    }

    public MyBehaviorTree GetCurTaskBTree()
    {
        return curTaskBTree;
    }

    void Awake()
    {
        Instance = this;
        
        EventManager.addEvent(EventID.APP_LanguageChanged, _ChangeLanguage);
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void Update()
    {
        if (curTaskBTree != null)
        {
            curTaskBTree.Update();
        }
    }

    private void _ChangeLanguage(int eventcode, object[] args)
    {
        // The event's first argument must be the language string; any other type makes this cast
        // throw.
        string argslanguage = (string)args[0];

        foreach (var record in TaskManager.taskRecordList)
        {
            record.ChangeLanguage(argslanguage);
        }
    }

    // 设置当前任务
    public void SetCurTaskData(MyBehaviorTree taskTree, TaskData taskData = null)
    {
        curTaskData = taskData;
        curTaskBTree = taskTree;

    }

    public static AudioClip PlayAudioOK()
    {
        // The integer Random.Range excludes its upper bound, so each of the five clips can be
        // picked.
        string okStr = taskOkArr[UnityEngine.Random.Range(0, taskOkArr.Length)];
        return EffectSound.PlaySound(okStr, false);
    }
}
