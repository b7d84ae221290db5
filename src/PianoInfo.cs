/// <summary>
/// Jsonreader 测试用的曲谱数据
/// </summary>
public class PianoInfo
{
    public int testid;
    public string testname;
    public string testscore;
}
