/*
 * Reads and sets a RectTransform's sizeDelta as its width and height. These are plain static
 * methods, not extension methods, and sizeDelta equals the size only when the anchors meet at one
 * point.
 */
using UnityEngine;

public static class RectTransformEx {
    public static void SetWidthHeight(RectTransform rectTran, float width, float height) {
        rectTran.sizeDelta = new Vector2(width, height);
    }

    public static float GetWidth(RectTransform rectTran) {
        return rectTran.sizeDelta.x;
    }
    public static float GetHeight(RectTransform rectTran) {
        return rectTran.sizeDelta.y;
    }
}
