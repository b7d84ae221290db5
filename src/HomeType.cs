/// <summary>
/// The rooms of the home: 客厅, 主卧, 次卧, 书房, 浴室.
/// </summary>
public enum HomeType
{
    KeTing,
    ZhuWo,
    CiWo,
    ShuFang,
    YuShi,
}
