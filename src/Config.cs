using System.Collections.Generic;

/// <summary>
/// The build's settings, read from Lua through ConfigWrap. GetConfig answers the named setting, or the
/// given default when there is none (or, for the int form, when it is not a number).
/// </summary>
public static class Config
{
    public const string VersionBuild = "1";
    public const string ChannelId = "official";
    public const string ProductId = "homelife";

    static readonly Dictionary<string, string> values = new Dictionary<string, string>
    {
        { "VersionBuild", VersionBuild }, { "ChannelId", ChannelId }, { "ProductId", ProductId }
    };

    public static int GetConfig(string name, int defaultValue)
    {
        string v;
        int n;
        return values.TryGetValue(name, out v) && int.TryParse(v, out n) ? n : defaultValue;
    }

    public static string GetConfig(string name, string defaultValue)
    {
        string v;
        return values.TryGetValue(name, out v) ? v : defaultValue;
    }
}
