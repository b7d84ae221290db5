/*
 * Sends JSON POST requests and query-string GET requests as coroutines on GameMain.Instance. Each
 * reply body is decoded as UTF-8 and handed to PacketHandler.sendOpCode, with the api string as
 * the opcode. The full address is url and api joined with no separator, and serverURL is the
 * default base. A failed request only logs its error, so no handler hears of it.
 */
using System.Collections;

using System.Collections.Generic;

using System.Text;

using UnityEngine;





// 封装得类

public class HttpUtils

{

    /// <summary>
    /// Built on first use by getJSONHeaders and then shared by every POST.
    /// </summary>
    private static Dictionary<string, string> jsonHeaders = null;

    /// <summary>Setting: the game server's address (runs and tests point it at a local one).</summary>
    public static string serverURL = "http://203.0.113.10/app";



    #region POST



    /// <summary>

    /// POST 

    /// </summary>

    /// <param name="url"></param>

    /// <param name="postjson"></param>

    public static void postUrl(string url, string postjson)

    {

        // Requires GameMain.Init to have run first; otherwise Instance is null and this call
        // throws.
        GameMain.Instance.StartCoroutine(startPost(url, null, postjson));

    }



    public static void postUrlApi(string url, string api, string postjson)

    {

        GameMain.Instance.StartCoroutine(startPost(url, api, postjson));

    }



    public static void postApi(string api, string postjson)

    {

        GameMain.Instance.StartCoroutine(startPost(serverURL, api, postjson));

    }

    private static IEnumerator startPost(string url, string api, string jsonStr)

    {

        // This is plain concatenation: a url ending in "/app" with api "/login" gives an address
        // ending in "/app/login", so api must carry its own leading slash.
        string fullurl = (api == null) ? url : url + api;



        WWW www = new WWW(fullurl, Encoding.UTF8.GetBytes(jsonStr), getJSONHeaders());

        yield return www;



        if (www.error != null)

        {

            Debug.LogError(www.error);

        }

        else

        {

            string jsonstr = Encoding.UTF8.GetString(www.bytes);

            PacketHandler.sendOpCode(api, jsonstr);

        }

        // Disposed on both the error path and the success path, once the reply has been read.
        www.Dispose();

    }









    private static Dictionary<string, string> getJSONHeaders()

    {

        if (jsonHeaders == null)

        {

            jsonHeaders = new Dictionary<string, string>();

            jsonHeaders.Add("Content-Type", "application/json");

        }

        return jsonHeaders;

    }



    #endregion



    #region GET







    public static void GetApi(string api, Dictionary<string, string> dic)

    {

        GetApi(serverURL, api, dic);

    }



    public static void GetApi(string url, string api, Dictionary<string, string> dic)

    {

        GameMain.Instance.StartCoroutine(startGet(url, api, dic));

    }



    private static IEnumerator startGet(string url, string api, Dictionary<string, string> dic)

    {

        string fullurl = (api == null) ? url : url + api;

        // dic must not be null. An empty dictionary leaves the address without a "?".
        if (dic.Count > 0)

        {

            fullurl += "?";

            foreach (var d in dic)

            {

                // Keys and values are URL-encoded. Example: {a:1,b:2} gives "?a=1&b=2".
                string kv = string.Format("{0}={1}", WWW.EscapeURL(d.Key), WWW.EscapeURL(d.Value));

                // The first pair follows "?" directly, and each later pair is preceded by "&".
                if (!fullurl.EndsWith("?")) fullurl += "&";

                fullurl += kv;

            }

        }

        WWW www = new WWW(fullurl);

        yield return www;



        if (www.error != null)

        {

            Debug.LogError(www.error);

        }

        else

        {

            string jsonstr = Encoding.UTF8.GetString(www.bytes);

            PacketHandler.sendOpCode(api, jsonstr);

        }

        www.Dispose();



    }



    #endregion







}
