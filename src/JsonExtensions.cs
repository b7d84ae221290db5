using System.Collections;
using LitJson;

/// <summary>
/// String extensions that turn JSON text (parsed by LitJson) into ArrayList/Hashtable rows.
/// </summary>
public static class JsonExtensions
{
    public static ArrayList arrayListFromJson(this string json)
    {
        return ToPlain(JsonMapper.ToObject(json)) as ArrayList;
    }

    static object ToPlain(JsonData data)
    {
        if (data == null)
            return null;
        if (data.IsArray)
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < data.Count; i++)
                list.Add(ToPlain(data[i]));
            return list;
        }
        if (data.IsObject)
        {
            Hashtable table = new Hashtable();
            foreach (string key in data.Keys)
                table[key] = ToPlain(data[key]);
            return table;
        }
        if (data.IsString) return (string)data;
        if (data.IsInt) return (int)data;
        if (data.IsLong) return (long)data;
        if (data.IsDouble) return (double)data;
        return (bool)data;
    }
}
