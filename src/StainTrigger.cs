/*
 * Passes each trigger-enter collider, together with this GameObject, to enterHandler; while no
 * handler is assigned the event is ignored.
 */
using UnityEngine;

public class StainTrigger : MonoBehaviour
{
 
    public delegate void EventHandler(GameObject obj, Collider other);


    [HideInInspector]
    public EventHandler enterHandler;

    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (enterHandler != null)
        {
            enterHandler(gameObject, other);
        }
    }
}
