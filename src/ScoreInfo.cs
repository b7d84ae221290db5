/// <summary>
/// 一首曲子：名字和简谱（数字是琴键，空格是停顿）
/// </summary>
public class ScoreInfo
{
    public string name;
    public string score;
}
