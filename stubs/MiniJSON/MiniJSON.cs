// Stand-in for the MiniJSON library (Prime31 style; not its code): decodes JSON text by handing it on to
// LitJson, giving objects as Hashtable, arrays as ArrayList, numbers as double, strings, bools and null.
// Text that is not JSON decodes as null.
using System.Collections;
using LitJson;

public class MiniJSON
{
    public static object jsonDecode(string json)
    {
        try { return Convert(JsonMapper.ToObject(json)); }
        catch (JsonException) { return null; }
    }

    static object Convert(JsonData data)
    {
        if (data == null) return null;
        if (data.IsObject)
        {
            var table = new Hashtable();
            foreach (string key in data.Keys) table[key] = Convert(data[key]);
            return table;
        }
        if (data.IsArray)
        {
            var list = new ArrayList();
            for (int i = 0; i < data.Count; i++) list.Add(Convert(data[i]));
            return list;
        }
        if (data.IsString) return (string)data;
        if (data.IsBoolean) return (bool)data;
        if (data.IsInt) return (double)(int)data;
        if (data.IsLong) return (double)(long)data;
        return (double)data;
    }
}

public static class MiniJsonExtensions
{
    public static Hashtable hashtableFromJson(this string json)
    {
        return MiniJSON.jsonDecode(json) as Hashtable;
    }

    public static ArrayList arrayListFromJson(this string json)
    {
        return MiniJSON.jsonDecode(json) as ArrayList;
    }
}
