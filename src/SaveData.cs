/*
 * Keeps one shared, process-wide list of path positions that callers add to one at a time, read
 * back as an array and empty. It also defines a value record that bundles camera position, target
 * position, model rotation, background scale and id, camera background colour and a path string
 * for a model view.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataToLua
{
    public static List<Vector3> _posNodes = new List<Vector3>();

    public static void AddPathNodes(Vector3 v)
    {
        _posNodes.Add(v);
    }
    public static Vector3[] GetPathNodes()
    {
        // ToArray returns a new array, so later adds or a ClearNodes call don't change an array
        // already handed out.
        return _posNodes.ToArray();
    }
    public static void ClearNodes()
    {
        if(_posNodes != null && _posNodes.Count>0)
        {
            _posNodes.Clear();
        }
    }
}

public struct ModelInfo {
    public Vector3 Camear_Position;
    public Vector3 Target_Position;
    public Vector3 Model_Rotation;
    public int BackgroundScale;
    public int BackgroundID;
    public Color Camera_BackgroundColor;
    public string FullPath;

    public ModelInfo(Vector3 carPos,Vector3 tarPos,Vector3 modelRo,int Bkscale,int BkID,Color CarColor,string fullPath)
    {
        Camear_Position = carPos;
        Target_Position = tarPos;
        Model_Rotation = modelRo;
        BackgroundScale = Bkscale;
        BackgroundID = BkID;
        Camera_BackgroundColor = CarColor;
        FullPath = fullPath;
    }
};
