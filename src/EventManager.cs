/*
 * Maps integer event codes to lists of callbacks in one static table shared by the whole program.
 * Adding the same handler to a code twice registers it twice, so it then runs twice per send.
 * Removing drops one registration and deletes the code's entry once its list is empty, while
 * clearEvent drops every listener of a code at once. Sending calls the listeners in the order they
 * were added, logs any exception and goes on to the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public delegate void Callback(int eventCode, object[] args);
public static class EventManager
{
    private static Dictionary<int, List<Callback>> eventTable = new Dictionary<int, List<Callback>>();
    public static void addEvent(int eventCode,Callback handler)
    {
        //添加事件
        if (eventTable.ContainsKey(eventCode))
        {
            eventTable[eventCode].Add(handler);
        }
        else
        {
            List<Callback> listHandler = new List<Callback>();
            listHandler.Add(handler);

            eventTable.Add(eventCode, listHandler);
        }
    }
    //监听多个事件
    public static void addEvent(int[] eventCodes,Callback handler)
    {
        foreach (int code in eventCodes)
        {
            addEvent(code, handler);
        }
    }
    //脱离监听事件
    public static void removeEvent(int eventCode,Callback handler)
    {
        if (eventTable.TryGetValue(eventCode, out List<Callback> listHandler))
        {
            if (listHandler.Contains(handler))
            {
                // List.Remove drops only the first match, so a handler registered twice stays
                // registered once.
                listHandler.Remove(handler);
            }
            //如果listhandler没人监听注销事件

            if (listHandler.Count==0)
            {
                eventTable.Remove(eventCode);
            }
        }
    }
    //脱离监听指定事件
    public static void removeEvent(int[] eventCodes, Callback handler)
    {
        foreach (int code in eventCodes)
        {
            removeEvent(code,handler);
        }

    }
    //清除事件
    public static void clearEvent(int eventCode)
    {
        eventTable.Remove(eventCode);
    }
    //发送事件
    public static void sendEvent(int eventCode, object[] args)
    {
        List<Callback> callbacks;
        //特殊场景 发送拥有参数的事件 规定这些参数对应的类型必须对应
        eventTable.TryGetValue(eventCode, out callbacks);
        // A code with no entry leaves callbacks null, so sending it does nothing.
        if (callbacks!= null)
        {

            // Adding or removing a listener for this code from inside a callback changes the list,
            // so a copy is enumerated and the change applies from the next send.
            foreach (var call in callbacks.ToArray())
            {
                try
                {
                    call(eventCode, args);
                }
                catch (Exception e)
                {
                    Debug.LogError("EventCode=" + eventCode + "\n" + e);
                }
            }
        }
    }
    public static void sendEvent(int eventCode)
    {
        // Listeners receive null args here, so a handler shared with argument-carrying sends must
        // check for null.
        sendEvent(eventCode, null);
    }

}
