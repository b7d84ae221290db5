/*
 * An EventTrigger that lets code add and remove listeners per event type at runtime. When an entry
 * for the type already exists it is reused instead of adding a new one. Only one can sit on a
 * GameObject.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class MyEventTrigger : EventTrigger
{
    protected void OnEnable()
    {
    }

    protected void OnDisable()
    {
    }

    public void AddListener(EventTriggerType eventType, UnityAction<BaseEventData> action)
    {
        // Removing the same action first keeps a repeated AddListener from registering it twice.
        RemoveListener(eventType, action);
        TriggerEvent trigger = null;
        // The loop does not stop at the first match, so with several entries of one type the last
        // one receives the listener.
        for( int i = 0; i < triggers.Count; i++ )
        {
            Entry item = triggers[i];

            if( item.eventID == eventType )
            {
                trigger = item.callback;

            }
        }

        if( trigger != null )
        {
            trigger.AddListener(action);
        }
        else
        {
            Entry e = new Entry();
            e.eventID = eventType;
            e.callback.AddListener(action);

            triggers.Add(e);
        }
    }

    public void RemoveListener(EventTriggerType eventType, UnityAction<BaseEventData> action)
    {
        for( int i = 0; i < triggers.Count; i++ )
        {
            Entry item = triggers[i];

            if( item.eventID == eventType )
            {
                // UnityEvent removal affects only listeners added from code; listeners set in the
                // inspector stay.
                item.callback.RemoveListener(action);
            }
        }
    }

    public void RemoveListener(EventTriggerType eventType)
    {
        for( int i = 0; i < triggers.Count; i++ )
        {
            Entry item = triggers[i];

            if( item.eventID == eventType )
            {
                // Entries are kept and only emptied, so a later AddListener reuses them.
                item.callback.RemoveAllListeners();
            }
        }
    }

    public void RemoveListener()
    {
        for( int i = 0; i < triggers.Count; i++ )
        {
            Entry item = triggers[i];
            item.callback.RemoveAllListeners();

        }
    }

}
