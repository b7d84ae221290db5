/// <summary>
/// 大头儿子 Animator 的状态名和参数名
/// </summary>
public static class DaTouErZiAnim
{
    public const string DaiJiZhaYan = "daijizhayan";
    public const string XiuXianDaiJi = "xiuxiandaiji";
    public const string XingZou = "xingzou";
    /// <summary>
    /// Run, Sikao, Naotou, Guzhang and Wulian begin with a capital unlike the rest, and the strings
    /// must match the controller's state names exactly, case included.
    /// </summary>
    public const string Run = "Run";
    public const string DianTou = "diantou";
    public const string YaoTou = "yaotou";
    public const string ShuoHua = "shuohua";
    public const string Sikao = "Sikao";
    public const string Naotou = "Naotou";
    public const string Guzhang = "Guzhang";
    public const string Wulian = "Wulian";
    public const string DuanTuoPan = "duantuopan";
    /// <summary>
    /// Unlike CangYinAnim and DogAnim, no hashed IDs are kept here, so these names are passed as
    /// strings.
    /// </summary>
    public const string DuanTuoPan2 = "duantuopan2";

    /// <summary>
    /// bool 参数：回到待机眨眼
    /// </summary>
    public const string Param_ToDaiJiZhaYan = "toDaiJiZhaYan";
}
