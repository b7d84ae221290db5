/*
 * Forwards this object's trigger enter and exit events to whichever handlers are assigned, passing
 * its own GameObject and the other collider. If a handler is unassigned, that event is ignored.
 */
using UnityEngine;

public class FangMenTrigger : MonoBehaviour
{
    public delegate void EventHandler(GameObject obj, Collider other);

    public HomeFangMenInterface fangMenInter;

    /// <summary>
    /// Hidden from the Inspector, so it is assigned from code.
    /// </summary>
    [HideInInspector]
    public EventHandler enterHandler;

    [HideInInspector]
    public EventHandler exitHandler;

    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (enterHandler != null)
        {
            enterHandler(gameObject, other);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (exitHandler != null)
        {
            exitHandler(gameObject, other);
        }
    }
}
