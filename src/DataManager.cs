/*
 * Loads JSON data tables through the Lua resource manager and keeps each one as a list of rows
 * keyed by table name. LoadAllDataFromJson requests every table in dataArray once. Each load
 * arrives in LoadDataCallback, which works out the table name from the path, parses the bytes
 * through AddData and removes the name from the pending list. GetData then answers lookups with
 * the first row whose field equals a given value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

public class DataManager
{
    private static DataManager instance;
    //需要加载的所有表 
    string[] dataArray = new string[] { "Item" };
    //文件后缀名
    string fileext = ".json";
    //表名为key，ArrayList为value存储所有的表数据
    Dictionary<string, ArrayList> dicName2Array = new Dictionary<string, ArrayList>();
    /// <summary>
    /// Tables still waiting for their callback; this list is empty once every table has loaded.
    /// </summary>
    ArrayList dataArrayUnLoaded;
    //初始化标志
    private bool _initOk;

    /// <summary>
    /// Created lazily on first access and shared from then on.
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DataManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// 开始从StreamingAssets下读取数据
    /// 所有数据正确读取完毕后，执行InitDataOk回调
    /// </summary>
    public void LoadAllDataFromJson()
    {
        if (!_initOk)
        {
            // The flag is set before any load starts, so a later call, even one made from inside a
            // callback, does nothing.
            _initOk = true;
           //这个函数只执行一次
            dataArrayUnLoaded = new ArrayList(dataArray);
            foreach (string filename in dataArray)
            {
                ReadFileFromStreamingAssets(filename + fileext, new StreamingAssetsDataDataBack(LoadDataCallback));
            }
        }
    }

    public delegate void StreamingAssetsDataDataBack(string pathname, byte[] datas);
    public static void ReadFileFromStreamingAssets(string pathname, StreamingAssetsDataDataBack callback)
    {
        // The requested asset path is fixed; pathname is only handed on to the callback, which
        // derives the table name from it.
        LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[1] { "ExcelData/Item" }, new System.Type[1] { typeof(TextAsset) }, resArr =>
        {
            var textAssetData = (TextAsset)resArr[0];
            callback.Invoke(pathname, textAssetData.bytes);
        });
    }

    void LoadDataCallback(string pathname, byte[] data)
    {
        //根据路径名截取读取的文件的名称，用于判断是否是需要读取的文件
        int begindex = pathname.LastIndexOf('/') + 1;
        // For "Item.json" there is no '/', so begindex is 0 and ".json" starts at 4, giving length
        // 4 and the name "Item". For "Data/Item.json", begindex is 5 and ".json" starts at 9,
        // again giving "Item".
        int length = pathname.LastIndexOf(fileext) - begindex;
        string name = pathname.Substring(begindex, length);
        // A name that is not pending, including a repeated callback for a table already loaded, is
        // ignored.
        if (dataArrayUnLoaded.Contains(name))
        {
            //如果是要读取的文件，加入到字典
            AddData(name, data);
            dataArrayUnLoaded.Remove(name);
            Debug.Log("Load " + name + " success");
        }
        if (dataArrayUnLoaded.Count == 0)
        {
            Debug.Log("LoadAllDataFromJson All Success");
        }
    }




    /// <summary>
    /// 保存数据
    /// </summary>
    /// <param name="name">表名</param>
    /// <param name="data">数据</param>
    void AddData(string name, byte[] data)
    {
        //实现了字节数组到字符串的转换
        string str = System.Text.Encoding.UTF8.GetString(data);
        //实现的将传入的string格式转为ArrayList的类型
        ArrayList array = str.arrayListFromJson();
        Debug.Log(array.ToString());
        // The first data stored under a name is kept, and any later data for the same name is
        // dropped.
        if (!dicName2Array.ContainsKey(name))
        {
            dicName2Array.Add(name, array);
        }
    }

    /// <summary>
    /// 条件查询，返回符合条件的第一条数据
    /// </summary>
    /// <param name="tablename">表名</param>
    /// <param name="field">需要查找的字段名</param>
    /// <param name="value">字段对应的值</param>
    public Hashtable GetData(string tablename, string field, object value)
    {
        ArrayList array = null;
        if (!dicName2Array.TryGetValue(tablename, out array))
        {
            Debug.LogErrorFormat("GetData table {0} not found, please add talbe to dicName2Array", tablename);
            return null;
        }

        foreach (object item in array)
        {
            Hashtable res = item as Hashtable;
            if (res == null)
            {
                Debug.LogErrorFormat("{0}.json or {0}.xlsx data format error", tablename);
                continue;
            }
                
            object fieldValue = res[field];
            // Object.Equals compares boxed numbers by type as well as value, so a boxed int never
            // matches a long or double holding the same number.
            if (fieldValue != null && fieldValue.Equals(value))
            {
                return res;
            }
        }
        return null;
    }
}
