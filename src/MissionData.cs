/*
 * Records named missions with start and end times and string key-value data, and converts a record
 * to or from JSON with LitJson. MissionDataManager is a lazily created single instance that groups
 * records into lists keyed by mission ID. Init, run on first access, calls LoadFromLocal.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;


using LitJson;








public class MissionData

{

    public int ID;

    public string name;

    public int count;



    /// <summary>
    /// StartRecord and EndRecord write local time as yyyy-MM-dd HH:mm:ss, with hours from 0 to 23.
    /// </summary>
    public string startTime; //y-M-d h:m:s

    public string endtime;



    public Dictionary<string, string> dataDic = new Dictionary<string, string>();



    public MissionData()

    {

    }



    public MissionData(int _id, string _name)

    {

        ID = _id;

        name = _name;

    }



    public void StartRecord()

    {



        startTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

    }



    public void EndRecord()

    {

        endtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

    }



    ~MissionData()

    {

    }



    public void AddData(string _key, string _value)

    {

        // Dictionary.Add throws ArgumentException when the key is already present, so each key can
        // be added only once.
        dataDic.Add(_key, _value);

    }



    public virtual string toJson()

    {

        string json = JsonMapper.ToJson(this);

        return json;

    }



    public static MissionData FromJson(string json)

    {

        MissionData m = JsonMapper.ToObject<MissionData>(new JsonReader(json));

        return m;

    }

}





public class MissionDataManager

{

    const string FILE_NAME = "MISSION.dat";



    private static MissionDataManager instance = null;

    private Dictionary<int, ArrayList> allData = new Dictionary<int, ArrayList>();



    public static MissionDataManager Instance

    {

        get

        {

            if (instance == null)

            {

                instance = new MissionDataManager();

                instance.Init();

            }



            return instance;

        }

    }



    public void Init()

    {

        LoadFromLocal();

    }



    public ArrayList GetMissionList(int _id)

    {

        ArrayList list;

        // A miss stores a new empty list under the ID, so even a lookup adds an entry, and later
        // calls get that same list.
        if (allData.TryGetValue(_id, out list))

        {

            return list;

        }

        list = new ArrayList();

        allData.Add(_id, list);



        return list;

    }



    public void AddOneData(MissionData data)

    {

        ArrayList list = GetMissionList(data.ID);

        list.Add(data);

    }



    public void LoadFromLocal()

    {

    }









}
