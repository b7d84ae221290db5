/*
 * An event component with no behaviour of its own.
 */
using UnityEngine;

public class DetergentInterface : EventInterface
{
    void Start()
    {
    }

    void Update()
    {
    }
}
