/*
 * Animator state names for the dog; only C_Sleep also has a precomputed hash.
 */
using UnityEngine;

/// <summary>
/// 小狗 Animator 的状态名
/// </summary>
public static class DogAnim
{
    public const string A_Run = "A_run";
    public const string B_Idle = "B_idle";
    public const string B_Paw = "B_paw";
    public const string B_Cry = "B_cry";
    public const string B_Sit_High = "B_sit_high";
    public const string C_Sleep = "C_sleep";

    public static readonly int C_Sleep_ID = Animator.StringToHash(C_Sleep);
}
