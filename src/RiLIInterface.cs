/*
 * Calendar prop that shows today's day of the month and the next day on two child renderers. Awake
 * gets both materials and calls RefreshShow, which loads number textures by day and sets them as
 * the materials' _DiffuseMap.
 */
using UnityEngine;

public class RiLiInterface : DongHuaInterface
{
    private Material material_1;
    private Material material_2;
    /// <summary>
    /// Starts at 0, and DateTime.Day is 1 to 31, so the first RefreshShow always loads.
    /// </summary>
    private int day;

    private void Awake()
    {
        // Renderer.material gives this renderer its own material instance, so setting the texture
        // affects only this calendar.
        material_1 = transform.Find("Home_Rili_1").GetComponent<Renderer>().material;
        material_2 = transform.Find("Home_Rili_2").GetComponent<Renderer>().material;
        RefreshShow();
    }

    /// <summary>
    /// RefreshShow is called only from Awake, so the date shown is fixed at load.
    /// </summary>
    private void Update()
    {
    }

    protected override void PlayAnim(string name)
    {
        base.PlayAnim(name);
    }

    private void RefreshShow()
    {
        if (System.DateTime.Now.Day != day)
        {
            day = System.DateTime.Now.Day;

            // Example: on the 31st day_1 wraps to 1, but on the 30th it becomes 31 even in a
            // 30-day month.
            int day_1 = day + 1;
            if (day_1 > 31)
            {
                day_1 = 1;
            }

            Texture tex1 = null;
            // The texture comes from the callback's first result; the SetTexture call below uses
            // whatever the callback has stored in tex1 by then.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { string.Format("Textures/RiLiTime/Home_rilishuzi_{0}", day) },
            new System.Type[] { typeof(Texture2D) },
            (Object[] resArr) =>
            {
                tex1 = (Texture)resArr[0];
            });

            Texture tex2 = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { string.Format("Textures/RiLiTime/Home_rilishuzi_{0}", day_1) },
            new System.Type[] { typeof(Texture2D) },
            (Object[] resArr) =>
            {
                tex2 = (Texture)resArr[0];
            });
            
            // The day number goes to the first renderer and the next day to the second.
            material_1.SetTexture("_DiffuseMap", tex1);
            material_2.SetTexture("_DiffuseMap", tex2);
        }
    }
}
