/*
 * Behavior Designer action task listed under MyActions that holds two cameras, a wait time and a
 * Lua function; OnUpdate reports _status, which starts as Running.
 */
using LuaInterface;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("MyActions")]
public class CutCameraAction : Action
{
    public Camera currentCamera;
    public Camera nextCamera;
    public int waitTime;
    private LuaFunction func;

    TaskStatus _status = TaskStatus.Running;
    bool isSuccess = false;

    public override void OnStart()
    {
    }

    public void callFunction()
    {
    }

    public override TaskStatus OnUpdate()
    {
        return _status;
    }
}
