/*
 * Holds a static flag for whether the task screen is shown. It also provides a method that reads
 * the GameReward on a given object and branches on its Type.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITask2 : MonoBehaviour
{
    public static bool isShow=false;   //是否打开任务界面

    public void ReceptionLuaParameter(GameObject obj)
    {
        if (obj != null)
        {
            GameReward gameReward = obj.GetComponent<GameReward>();
            if (gameReward != null)
            {
                switch (gameReward.Type)
                {
                    case 1:             //获取星星奖励
                        break;
                    case 2:             //完成任务；
                        break;
                }
                return;
            }
        }
    }
}
