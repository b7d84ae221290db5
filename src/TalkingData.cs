using LuaFramework;
using UnityEngine;

public class TalkingData : LuaBehaviour
{
    // Use this for initialization
    new void Start()
    {
        base.Start();
    }
    
    // Update is called once per frame
    void Update()
    {       
    }
}
