using UnityEngine;

/// <summary>
/// 同一套代码出几个包，按包名区分
/// </summary>
public static class PackageUtils
{
    /// <summary>
    /// The identifier of the alternate build that isBabyGoodClothHabits checks for.
    /// </summary>
    public const string PackageNameBabyGoodClothHabits = "com.home.goodclothhabits";

    public static bool isBabyGoodClothHabits()
    {
        return Application.identifier == PackageNameBabyGoodClothHabits;
    }
}
