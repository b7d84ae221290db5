/*
 * Keeps named values of any type in one dictionary shared by a tree's nodes; BTreeState lists the
 * results a node update returns.
 */
using System.Collections.Generic;
using UnityEngine;

public enum BTreeState
{
    Running,        //运行中
    Success,        //运行成功
    Fail,           //运行失败
}

public class Blackboard
{
    private Dictionary<string, object> datasDict = new Dictionary<string, object>();

    public Blackboard()
    {
    }

    public T GetData<T>(string name, T defVal)
    {
        object val;
        if (datasDict.TryGetValue(name, out val))
        {
            // A stored value of another type throws InvalidCastException rather than yielding
            // defVal.
            return (T)val;
        }
        return defVal;
    }

    public void SetData(string name, object data)
    {
        datasDict[name] = data;
    }

    public void RemoveData(string name)
    {
        if (datasDict.ContainsKey(name))
        {
            datasDict.Remove(name);
        }
    }
}
