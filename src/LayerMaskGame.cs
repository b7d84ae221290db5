using UnityEngine;

/// <summary>
/// Layers a character is put on when it changes floor, looked up by name like LayerInfo's.
/// </summary>
public static class LayerMaskGame
{
    public static int UpLayer = LayerMask.NameToLayer("UpLayer");

    public static int DownLayer = LayerMask.NameToLayer("DownLayer");
}
