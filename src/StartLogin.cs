/*
 * Inited creates a persistent Audio object with BackGround, so the music survives scene loads, and
 * loads the score list; each step runs only when it is not already done.
 */
using UnityEngine;

public class StartLogin : MonoBehaviour {
	void Awake()
	{
	}
    public static void Inited()
    {
        if (null == GlobalHelper.backGround)    //创建存储音量声源
        {
            GameObject g = new GameObject("Audio");
            DontDestroyOnLoad(g);
            g.AddComponent<BackGround>();
        }
        if (ReaderInfo.Scorelist.Count == 0)
        {
            ReaderInfo.Scorelist = ReaderInfo.ParseInfo<ScoreInfo>("UI/NewPiano/Json/lily"); 
        }          
    }
}
