/*
 * Measures how much stain has been wiped from a texture. Start copies the renderer's main texture
 * and counts the pixels whose alpha is at least opaqueNum. WipeDot clears such pixels under a
 * square brush and counts them, and handleSuccess compares the two counts.
 */
using UnityEngine;

public class SwipeStain : MonoBehaviour
{
    //Range指定Alpha(A) 的值在0和1之间
    [Range(0f, 1f)]
    public float opaqueNum = 0.3f;
    [Range(0.5f, 1f)]
    public float completeNum = 0.8f;

    private Material material;
    private Texture2D texture;      // 用于读取纹理像素

    public float opaquePixelCount;  // 污垢像素点总数
    public float modifiedPixelCount;// 擦除的污垢像素点数

    public int texWidth;

    public static int CalcOpaquePixelCount(Texture2D tex, float opaqueNum)
    {
        int count = 0;

        Color[] colorArr = tex.GetPixels();
        foreach (var color in colorArr)
        {
            if (color.a >= opaqueNum)
            {
                count++;
            }
        }

        return count;
    }

    [HideInInspector]
    public bool handleSuccess
    {
        get
        {
            // Needs strictly more than completeNum: with 1000 stain pixels and completeNum 0.8,
            // wiping 800 gives 0.8 and fails, while 801 passes. With no stain pixels, 0/0 is NaN
            // and the test stays false.
            if (this.modifiedPixelCount / this.opaquePixelCount > this.completeNum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    void Start()
    {
        // 获取材质
        material = GetComponent<Renderer>().material;
        // 获取纹理，用于后面擦除
        texture = Instantiate(material.mainTexture) as Texture2D;
        // 重新设置纹理
        material.mainTexture = texture;

        // 统计不透明(油污)像素数量
        opaquePixelCount = CalcOpaquePixelCount(texture, opaqueNum);
        // 被修改的像素
        modifiedPixelCount = 0;
        // 纹理大小
        texWidth = texture.width;
    }

    public void WipeDot(Vector2 uv, int brushSize)  // 笔刷越大一次擦除越大可达到的完成度越不精准
    {
        // 将[0, 1]转换为实际大小
        uv.x *= texture.width;
        uv.y *= texture.height;

        // 计算擦除中心
        int originX = (int)uv.x;
        int originY = (int)uv.y;

        // 遍历的区域
        int range_x_begin = originX - brushSize;
        if (range_x_begin <= 0)
        {
            range_x_begin = 1;
        }
        int range_x_end = originX + brushSize;
        if (range_x_end >= texture.width)
        {
            range_x_end = texture.width - 1;
        }

        int range_y_begin = originY - brushSize;
        if (range_y_begin <= 0)
        {
            range_y_begin = 1;
        }
        int range_y_end = originY + brushSize;
        if (range_y_end >= texture.height)
        {
            range_y_end = texture.height - 1;
        }

        // 遍历擦除
        for (int i = range_x_begin; i < range_x_end; ++i)
        {
            for (int j = range_y_begin; j < range_y_end; ++j)
            {
                // 获取当前像素
                Color color = texture.GetPixel(i , j);

                // 设置当前油污透明度为 0
                if (color.a >= opaqueNum)
                {
                    color.a = 0;
                    texture.SetPixel((int)i , (int)j, color);

                    // 已修改像素数量++
                    modifiedPixelCount++;
                }
            }
        }
        // Apply uploads all of this call's pixel changes to the GPU in one step.
        texture.Apply();
    }
}
