/*
 * Three behaviour-tree action nodes that play spoken tips on timers and never finish, since
 * OnUpdate always returns Running. The water and BingXiang checks poll scene objects every 20
 * seconds, partly through a Lua IsKaiAnim method; the touch check plays a tip after 60 seconds
 * with no single-finger touch.
 */
using UnityEngine;
using LuaInterface;
using LuaFramework;

class CheckWaterAction : ActionNode
{
    float lastCheckTime = -1.0f;
    float intervalTime = 20.0f;

    public CheckWaterAction(MyBehaviorTree behaviorTree)
        : base(behaviorTree)
    { }

    protected override void OnStart()
    {
        lastCheckTime = Time.time;
    }

    protected override BTreeState OnUpdate()
    {
        // The timer starts in OnStart, so with a start at 5 s the first check happens after 25 s
        // and then every 20 s.
        if (Time.time - lastCheckTime > intervalTime)
        {
            lastCheckTime = Time.time;
            object[] ret = null;
            // The object is looked up by scene path at every check; a missing LuaBehaviour leaves
            // ret null, which counts as not open.
            var obj = GameObject.Find("/Keting/ZaoTaiChuGui/Home_Zaotai01/model_zaotai_6").GetComponent<LuaBehaviour>();
            if (obj != null)
            {
                var fiunc = obj.GetLuaClsInst().GetLuaFunction("IsKaiAnim");
                if (fiunc != null)
                {
                    // The Lua instance is passed as self and the first return value is read as a
                    // bool; the function handle is disposed after each call.
                    ret = fiunc.LazyCall(obj.GetLuaClsInst());
                    fiunc.Dispose();
                }
            }
            bool bResult = false;
            if (ret != null && (bool)ret[0] == true)
                bResult = true;
            // Any one of the three sources being open plays the tip.
            if (bResult == true || YuShiShuiLongTouInterface.Instance.IsKaiAnim() == true || YuShiYuGangInterface.Instance.IsKaiAnim() == true) 
            {
                EffectSound.PlaySound(SoundName.home_tip_water);                
            }
        }
        return BTreeState.Running;
    }
}

class CheckBingXiangAction : ActionNode
{
    float lastCheckTime = -1.0f;
    float intervalTime = 20.0f;

    public CheckBingXiangAction(MyBehaviorTree behaviorTree)
        : base(behaviorTree)
    { }

    protected override void OnStart()
    {
        lastCheckTime = Time.time;
    }

    protected override BTreeState OnUpdate()
    {
        if (Time.time - lastCheckTime > intervalTime)
        {
            lastCheckTime = Time.time;
            object[] ret = null;
            var obj = GameObject.Find("/Keting/Home_Bingxiang02").GetComponent<LuaBehaviour>();
            if (obj != null)
            {
                var fiunc = obj.GetLuaClsInst().GetLuaFunction("IsKaiAnim");
                if (fiunc != null)
                {
                    ret = fiunc.LazyCall(obj.GetLuaClsInst());
                    fiunc.Dispose();
                }
            }
            // Only a true first return value plays the tip; a missing component or function counts
            // as false.
            if (ret != null && (bool)ret[0] == true)
            {
                EffectSound.PlaySound(SoundName.home_tip_bingxiang);                
            }
        }
        return BTreeState.Running;
    }
}

class CheckTouchAction : ActionNode
{
    float lastCheckTime = -1.0f;
    float intervalTime = 60.0f;
    public bool isTouch = false;

    public CheckTouchAction(MyBehaviorTree behaviorTree)
        : base(behaviorTree)
    { }

    protected override void OnStart()
    {
        lastCheckTime = Time.time;
    }

    protected override BTreeState OnUpdate()
    {
        // Only exactly one touch resets the idle timer; touches with more fingers do not.
        if (Input.touchCount == 1)
        {
            lastCheckTime = Time.time;
        }
        // After 60 s idle the tip plays unless isTouch is set, KeTingYinXiangInterface reports
        // open, or the UITelevision panel is open; while blocked, the check is retried every
        // frame.
        if (Time.time - lastCheckTime > intervalTime && !isTouch && !KeTingYinXiangInterface.Instance.IsKaiAnim() && !LuaHelper.GetPanelManager().IsOpenPanel("UI/Television/UITelevision"))
        {
            lastCheckTime = Time.time;
            EffectSound.PlaySound(SoundName.home_tip_fadai);
            isTouch = false;
        }
        return BTreeState.Running;
    }
}
