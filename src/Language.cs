/*
 * Loads the ExcelData/Language text asset once, parses it as a JSON array, and builds a table that
 * maps each entry's langId to its other fields, keyed by language code. GetLangData reads that
 * table. The current language code lives in a static field, and SetCurLang changes it and
 * broadcasts APP_LanguageChanged.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.Video;
using System;
using LuaFramework;

public static class Language
{
    public static string curLang = zhcn;
    public const string zhcn = "zhcn";
    public const string zhtw = "zhtw";
    public static Dictionary<string, Dictionary<string, string>> languageData; //根据文字ID获取已选择语言的文字内容
    static Language()
    {
        languageData = new Dictionary<string, Dictionary<string, string>>();

        TextAsset langAsset = null;
        // LoadAssetSync hands the asset to a callback, but the line after the call reads it, so the
        // callback must run before the call returns; otherwise langAsset stays null and the static
        // constructor throws.
        LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { "ExcelData/Language" }, new Type[] { typeof(TextAsset) }, (Action<UnityEngine.Object[]>)((resObjArr) =>
        {
            langAsset = (TextAsset)resObjArr[0];
        }));
        string langStr = Encoding.UTF8.GetString(langAsset.bytes);
        LitJson.JsonData jsonList = LitJson.JsonMapper.ToObject(langStr);
        // Each array element is one text ID. Its langId field becomes the outer key, and every
        // other field becomes a language-code-to-text pair.
        for (int i = 0; i < jsonList.Count; i++)
        {
            string langId = string.Empty;
            Dictionary<string, string> clist = new Dictionary<string, string>();
            LitJson.JsonData data = jsonList[i];
            foreach (string key in data.Keys)
            {
                string value = (string)data[key];
                if (key == "langId")
                {
                    langId = value;
                }
                else
                {
                    clist.Add(key, value);
                }
            }

            // An entry without langId is stored under an empty id. A repeated id makes Add throw,
            // which fails the static constructor.
            languageData.Add(langId, clist);
        }
    }
    /// <summary>
    /// 根据key与lang获取多语言文字
    /// </summary>
    public static string GetLangData(string langId, string lang)
    {
        Dictionary<string, string> list = null;
        // Either lookup can miss, because the id or the language code may be absent. Both misses
        // fall through to the empty string below, so callers never get null.
        if (languageData.TryGetValue(langId, out list))
        {
            string data = string.Empty;
            if (list.TryGetValue(lang, out data))
            {
                return data;
            }
        }
        return string.Empty;
    }
    public static string GetCurLang()
    {
        return curLang;
    }
    public static void SetCurLang(string lang)
    {
        curLang = lang;
        // The field is set before the event is sent, so listeners that call GetCurLang already see
        // the new code.
        EventManager.sendEvent(EventID.APP_LanguageChanged, new object[] { lang });
    }
}
