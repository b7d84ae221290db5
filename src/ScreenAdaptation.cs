/*
 * Chooses the canvas scaler's match mode once at start by comparing the screen's aspect ratio with
 * 1280:720.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 动态设置的画布缩放比例
/// </summary>
public class ScreenAdaptation : MonoBehaviour
{
	 void Start ()
     {

         float standard_w = 1280;  //预定分辨率宽

         float standard_h = 720;  //预定分辨率高

         float device_w = 0;     //设备实际分辨率宽

         float device_h = 0;     //设备实际分辨率高

         float real_Sd = 0f;     //设备实际长宽比

         device_w = Screen.width;

         device_h = Screen.height;

         float standard_Sd = standard_w / standard_h;

         float device_Sd = device_w / device_h;

         // A screen narrower than 16:9, such as 1024x768 (1.33 < 1.78), makes real_Sd positive and
         // matches width (0); an equal or wider one, such as 1920x1080, leaves it at 0 and matches
         // height (1).
         if (device_Sd < standard_Sd)//实际比预设比小

         {

             real_Sd = standard_Sd / device_Sd;

         }

         CanvasScaler scaler = transform.GetComponent<CanvasScaler>();

         if (real_Sd == 0)
         {
             scaler.matchWidthOrHeight = 1;
         }
         else
         {
             scaler.matchWidthOrHeight = 0;
         }
     }

	
}
