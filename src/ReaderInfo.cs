/*
 * Generic loader that reads a JSON array text asset by resource path into a List<T>. It also holds
 * a shared score list that StartLogin.Inited fills once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReaderInfo
{
    //解析   通用
    public static List<T> ParseInfo<T>(string rout)
    {
        TextAsset jsontxt = LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { rout })[0] as TextAsset;
        string json = jsontxt.text;
        return LitJson.JsonMapper.ToObject<List<T>>(json);
    }

    public static List<ScoreInfo> Scorelist = new List<ScoreInfo>();
}
