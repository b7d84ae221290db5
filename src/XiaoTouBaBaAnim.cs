/// <summary>
/// 小头爸爸 Animator 的状态名
/// </summary>
public static class XiaoTouBaBaAnim
{
    public const string DaiJiZhaYan = "daijizhayan";
    public const string XingZou = "xingzou";
}
