/*
 * Holds Inspector-assigned characters, paths, reference points, items, triggers, particles and
 * timing for the basin task, and publishes the most recently awakened component through the static
 * instance that the task and drag code read.
 */
using UnityEngine;

public class ClearWaterBasinTaskInfo : MonoBehaviour
{
    public static ClearWaterBasinTaskInfo instance;
    [Header("Character")]
    public Transform[] Character;

    [Header("Path")]
    public SplineInfo[] Path;

    [Header("ReferencePoint")]
    public Transform[] ReferencePoint;

    [Header("Goods")]
    public Transform[] Goods;

    [Header("GoodsTrigger")]
    public GameObject[] GoodsTrigger;

    [Header("Particle")]
    public GameObject[] Particle;

    [Header("MoveSpeed")]
    public float MoveSpeed = 0.6f;
    public Transform brushEluerAnglesEnd;
    public Transform brushEluerAnglesStart;


    void Awake()
    {
        instance = this;
    }



}
