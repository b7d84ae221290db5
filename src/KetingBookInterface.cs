/*
 * A DargItemInterface whose Awake and drag overrides only forward to the base, so it drags exactly
 * like its base.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KetingBookInterface : DargItemInterface {


    short color;
    bool bBig = false;

    // Use this for initialization
    void Awake()
    {
        // Declaring Awake here makes Unity call this one, so the base Awake must be called
        // explicitly.
        base.Awake();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void OnBeginDragForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnBeginDragForInternal(gmObj,data);
    }

    public override void OnDragForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnDragForInternal(gmObj,data);
    }

    public override void OnEndDragForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnEndDragForInternal(gmObj,data);
    }



}
