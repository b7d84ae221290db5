/// <summary>The kinds of clothes hung in the hang-cloth task (HangClothTaskInfo keys its prefabs and places by them).</summary>
public enum ClothType
{
    DaYi,
    LianYiQun,
    XiZhuang,
    ChenShan,
    KuZi,
    TiXu
}
