/*
 * Turns Unity's trigger enter and exit messages into two UnityEvents carrying the other collider,
 * so handlers can be wired in the inspector or added from code. OnTriggerEnter and OnTriggerExit
 * both route through Execute, which picks the event by type. Unity sends these messages only when
 * one of the two colliders is a trigger and at least one object has a Rigidbody.
 */
using UnityEngine;
using UnityEngine.Events;


[DisallowMultipleComponent]
public class MyPhysicsTrigger : MonoBehaviour
{
    public enum PhysicsTriggerType
    {
        TriggerEnter,
        TriggerExit
    }
    /// <summary>
    /// Serializable so the closed generic event is shown and saved in the inspector.
    /// </summary>
    [System.Serializable]
    public class TriggerEvent : UnityEvent<Collider> { }

    public TriggerEvent enterEvent = new TriggerEvent();
    public TriggerEvent exitEvent = new TriggerEvent();

    protected MyPhysicsTrigger()
    {

    }

    void Execute(PhysicsTriggerType id, Collider eventData)
    {
        if (id == PhysicsTriggerType.TriggerEnter)
        {
            // The null checks cover the public event fields being set to null from outside.
            if (enterEvent != null)
                enterEvent.Invoke(eventData);
        }
        else if (id == PhysicsTriggerType.TriggerExit)
        {
            if (exitEvent != null)
                exitEvent.Invoke(eventData);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Execute(PhysicsTriggerType.TriggerEnter, other);
    }

    void OnTriggerExit(Collider other)
    {
        Execute(PhysicsTriggerType.TriggerExit, other);
    }

    public void AddListener(PhysicsTriggerType eventType, UnityAction<Collider> action)
    {
        // Removing first means adding the same action twice leaves one registration.
        RemoveListener(eventType, action);

        TriggerEvent trigger = null;
        if (eventType == PhysicsTriggerType.TriggerEnter)
        {
            trigger = enterEvent;
        }
        else if (eventType == PhysicsTriggerType.TriggerExit)
        {
            trigger = exitEvent;
        }

        // Only the two enum values select an event. Any other value cast to the enum leaves
        // trigger null, and this call throws.
        trigger.AddListener(action);
    }

    public void RemoveListener(PhysicsTriggerType eventType, UnityAction<Collider> action)
    {
        TriggerEvent trigger = null;
        if (eventType == PhysicsTriggerType.TriggerEnter)
        {
            trigger = enterEvent;
        }
        else if (eventType == PhysicsTriggerType.TriggerExit)
        {
            trigger = exitEvent;
        }

        trigger.RemoveListener(action);
    }

    public void RemoveListener(PhysicsTriggerType eventType)
    {
        TriggerEvent trigger = null;
        if (eventType == PhysicsTriggerType.TriggerEnter)
        {
            trigger = enterEvent;
        }
        else if (eventType == PhysicsTriggerType.TriggerExit)
        {
            trigger = exitEvent;
        }

        trigger.RemoveAllListeners();
    }


    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
}
