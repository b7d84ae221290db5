/*
 * Stores two inspector-set Vector3 positions plus lists of button and hanger Transforms as scene
 * data.
 */
using System.Collections.Generic;
using UnityEngine;

public class HangClothUIInfo : MonoBehaviour
{
    public Vector3 beginPos3;
    public Vector3 endPos3;
    public List<Transform> buttonList;
    public List<Transform> hangerList;

    void Start()
    {

    }

    void Update()
    {

    }
}
