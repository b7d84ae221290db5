/*
 * Holds one static on/off flag that every instance shares and that callers read without an
 * instance.
 */
using System;
using UnityEngine;

public class KeTingScenes : MonoBehaviour
{
    [System.NonSerialized] private static bool isOpen = false;

    public static bool Switch
    {
        get
        {
            return isOpen;
        }

        set
        {
            isOpen = value;
        }
    }
}
