/*
 * Flags whether a trigger collider on a GameObject with exactly this GameObject's name is
 * overlapping. The flag is set on enter and cleared on exit, so it matches by name rather than by
 * tag or layer.
 */
using UnityEngine;

public class MopPart : MonoBehaviour
{
    [HideInInspector]
    public bool caught;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name.Equals(gameObject.name))
        {
            caught = true;
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.name.Equals(gameObject.name))
        {
            caught = false;
        }
    }
}
