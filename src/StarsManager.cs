/*
 * Awards stars for finished task groups, keeping today's finished-group count in PlayerPrefs and
 * handing star amounts to Lua. The singleton is created lazily; on creation it loads star rows
 * from a JSON asset, resets the count if the day has changed, and subscribes to the group-finished
 * event. Each event raises the stored count, looks up the stars for that count and sends them to
 * Lua. Totals are kept on the Lua side.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LuaInterface;
using LuaFramework;
using LitJson;
using com.ootii.Messages;

public class StarsManager
{
    static StarsManager instance = null;

    /// <summary>
    /// Star rows in JSON order; GetStars uses the last row as the cap for counts past the end of
    /// the table.
    /// </summary>
    System.Collections.ArrayList listStarsTemplate = new System.Collections.ArrayList();

    /// <summary>
    /// Keyed by groupfinished; Init fills it with Add, so two rows with the same groupfinished
    /// throw during loading.
    /// </summary>
    Dictionary<int, Star> dicGroup2Star = new Dictionary<int, Star>();

    const string TOTAL_STARTS = "TOTAL_SCORES";

    public static StarsManager Instance
    {
        get
        {
            // Init runs only on first access, and that also registers the event listener once.
            if(instance == null)
            {
                instance = new StarsManager();
                instance.Init();
            }

            return instance;
        }
    }

    void Init()
    {
        TextAsset txt = ResourceManagerEx.Load<TextAsset>("ExcelData/Stars");
        string jsonstr = System.Text.Encoding.UTF8.GetString(txt.bytes);

        JsonData jsons = LitJson.JsonMapper.ToObject(jsonstr);
        for (int i = 0; i < jsons.Count; ++i)
        {
            JsonData jsondata = jsons[i];
            Star star = new Star();
            star.ParseJson(jsondata);
            listStarsTemplate.Add(star);

            dicGroup2Star.Add(star.groupfinished, star);
        }

        InitLocalData();

        MessageDispatcher.AddListener(Events.ONE_GROUP_TASK_FINISHED, AddFinishedGroup);
    }

    void InitLocalData()
    {
        if (CheckDayChanged())
        {
            ResetFinishedGroup();
        }
    }


    const string STARTS_GROUP_FINISHED_COUNT = "STARTS_GROUP_FINISHED_COUNT";
    public int GetTodayFinishedGroupTaskCount()
    {
        if (CheckDayChanged())
        {
            ResetFinishedGroup();
        }


        return PlayerPrefs.GetInt(STARTS_GROUP_FINISHED_COUNT, 0);
    }

    public void AddFinishedGroup(IMessage msg)
    {
        if (CheckDayChanged())
        {
            ResetFinishedGroup();
        }

        // Example: with 2 groups already stored today, the new count is 3; it is saved, then used
        // as the key for the star lookup.
        int finishedGroupCount = GetTodayFinishedGroupTaskCount() + 1;
        PlayerPrefs.SetInt(STARTS_GROUP_FINISHED_COUNT, finishedGroupCount);

        AddScoreByFinishedGroupCount(finishedGroupCount);

    }

    private void ResetFinishedGroup()
    {
        PlayerPrefs.SetInt(STARTS_GROUP_FINISHED_COUNT, 0);
    }

    public void AddScoreByFinishedGroupCount(int groupFinished)
    {
        int finishedGroupCount = GetStars(groupFinished);
        // The Lua function receives the star amount for this count, not the count itself.
        LuaFunction luaScoreAdd = LuaHelper.GetLuaManager().GetFunction("UserInterfaceForCSharp.AddStarNum");
        luaScoreAdd.Call<int>(finishedGroupCount);
    }

    public int GetTotalStarsCount()
    {
        LuaFunction luaScoreGet = LuaHelper.GetLuaManager().GetFunction("UserInterfaceForCSharp.GetStarNum");
        int scoreCount = luaScoreGet.Invoke<int>();
        luaScoreGet.Dispose();

        return scoreCount;
    }

    public int GetStars(int groupFinished)
    {
        // Compares against the number of rows, not the groupfinished values. With 5 rows, any
        // count of 5 or more returns the stars of row 4. Lower counts need an exact groupfinished
        // match, or they give 0.
        if(groupFinished >= listStarsTemplate.Count)
        {
            Star s = listStarsTemplate[listStarsTemplate.Count - 1] as Star;
            return s.stars;
        }
        Star star;
        if(dicGroup2Star.TryGetValue(groupFinished, out star))
        {
            return star.stars;
        }

        return 0;
    }

    const string TODAY_DATE_FOR_STARS = "TODAY_DATE_FOR_STARS";

    /// <summary>
    /// 
    /// </summary>
    /// <returns>检查日期是否发生变化</returns>
    public bool CheckDayChanged()
    {
        bool dayChanged = false;

        // Stores the day of year, from 1 to 366. The -1 default makes the very first call report a
        // change. Because the new day is written here, only the first call on a new day returns
        // true, and later callers that day see false.
        int prevDayer = PlayerPrefs.GetInt(TODAY_DATE_FOR_STARS,-1);
        int currDayer = DateTime.Now.Date.DayOfYear;
        if (prevDayer != currDayer)
        {
            PlayerPrefs.SetInt(TODAY_DATE_FOR_STARS, currDayer);
            return true;
        }

        return dayChanged;
    }
}

public class Star
{
    public int id;
    public int groupfinished;
    public int stars;

    public Star()
    { }
    public void ParseJson(JsonData jsondata)
    {
        id = (int)jsondata["id"];
        groupfinished = (int)jsondata["groupfinished"];
        stars = (int)jsondata["stars"];
    }
}
