/*
 * Reads a task record from JSON and pairs it with TaskData, which holds a record id, a finished
 * flag and the record itself. The id packs a table number and a task number into one integer.
 */
using LitJson;
using UnityEngine;

public class TaskRecord
{
    public int id = -1;
    public int type;

    public string name = string.Empty;
    public string description = string.Empty;

    public string prefab;
    public string scene;
    public string sound;
    public string trigger;

    private string[] _iconArr;
    private string _curIcon = string.Empty;

    private int _tabId = -1;
    private int _taskId = -1;
    protected string _langId_name = string.Empty;
    protected string _langId_description = string.Empty;

    public TaskRecord(JsonData jsData)
    {
        id = (int)jsData["id"];
        type = (int)jsData["type"];
        var arr = jsData["iconArr"];
        _iconArr = JsonMapper.ToObject<string[]>(arr.ToJson());
        prefab = (string)jsData["prefab"];
        scene = (string)jsData["scene"];
        sound = (string)jsData["sound"];
        trigger = (string)jsData["trigger"];
    }

    public virtual string icon
    {
        get
        {
            // With several icons, every read picks a new random one. With a single icon, the first
            // read caches it and later reads return element 0.
            if (_iconArr.Length > 1 || _curIcon.Length == 0)
            {
                _curIcon = _iconArr[Random.Range(0, _iconArr.Length)];
                return _curIcon;
            }
            
            return _iconArr[0];
        }
    }

    public int GetTableID()
    {
        // Example: id 3000042 gives table 3 and, in GetTaskID, task 42 (3000042 − 3 × 1000000).
        if (_tabId == -1)
            _tabId = id/1000000;

        return _tabId;
    }

    public int GetTaskID()
    {
        if (_taskId == -1)
            _taskId = id - GetTableID() * 1000000;

        return _taskId;
    }

    public virtual void ChangeLanguage(string lang)
    {

    }
}

public class TaskData
{
    public int recordId = -1;
    public bool finished = false;

    public TaskRecord record;

    public TaskData()
    {

    }
}
