/// <summary>
/// 钢琴游戏的类型定义
/// </summary>
public class AttTypeDefine
{
    //游戏类型 与场景同名（Loading按名字加载场景）
    public enum EGameType
    {
        Login,
        Piano,
    }

    //转盘选中的音色 数值是琴键声音所在的文件夹
    public enum EPianoGameType
    {
        /// <summary>
        /// Numbering starts at 1, so eGame2 to eGame4 are 2 to 4 and no member is 0.
        /// </summary>
        eGame1 = 1,
        eGame2,
        eGame3,
        eGame4,
    }

    //钢琴类型
    public enum EPianoType
    {
    }

    //声音类型
    public enum EAudioType
    {
        /// <summary>
        /// Only this type makes AudioMgr.PlayeAudio store its source in GlobalHelper.backGround.
        /// </summary>
        Audio_Back,
        Audio_Keyboard,
        Audio_CountDown,
        Audio_Switch,
        Audio_Finish,
    }
}
