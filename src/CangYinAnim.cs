/*
 * Animator state names, with hashes computed once at class load so callers can pass ints.
 */
using UnityEngine;

/// <summary>
/// 苍蝇 Animator 的状态名
/// </summary>
public static class CangYinAnim
{
    public const string Fly = "fly";
    public const string Empty = "empty";

    public static readonly int Fly_ID = Animator.StringToHash(Fly);
    public static readonly int Empty_ID = Animator.StringToHash(Empty);
}
