/// <summary>
/// 事件ID: the codes sent through EventManager.
/// </summary>
public class EventID
{
    // 语言切换, args[0] = the new language (Language.zhcn / Language.zhtw)
    public const int APP_LanguageChanged = 1000;
}
