/*
 * Declares a MonoBehaviour with no fields or methods.
 */
using Debugger = UnityEngine.Debug;
using UnityEngine;

public class TaskTriggerLogic : MonoBehaviour
{
    
}
