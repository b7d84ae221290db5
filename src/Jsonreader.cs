/*
 * On wake, loads the lily JSON text asset through the LuaFramework resource manager and
 * deserializes it with LitJson into pianolist. It then logs the raw text and each entry's id, name
 * and score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Jsonreader : MonoBehaviour
{  
    public List<PianoInfo> pianolist = new List<PianoInfo>();

    void Awake()
    {
        parseJson();
        disJson(pianolist);
    }

    public void parseJson()
    {
        // Takes the first loaded asset; the as-cast yields null if it is not a TextAsset.
        TextAsset jsontxt = LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Json/lily" })[0] as TextAsset;
        string json = jsontxt.text;
        Debug.Log(json);
        pianolist = LitJson.JsonMapper.ToObject<List<PianoInfo>>(json);
    }

    private void disJson(List<PianoInfo> pianoList)
    {
        foreach (PianoInfo Info in pianolist)
        {
            Debug.Log("id:" + Info.testid + "   name:" + Info.testname+ "   score:" + Info.testscore);
        }
    }

}
