/*
 * Holds a timer's tick count, stop and delete flags, target object and class name; the constructor
 * sets only the name, target and delete flag.
 */
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 定时器类
    /// </summary>
    public class TimerInfo
    {
        //时间
        public long tick;
        // 停止
        public bool stop;
        // 删除
        public bool delete;
        public Object target;
        public string className;

        public TimerInfo(string className, Object target)
        {
            this.className = className;
            this.target = target;
            this.delete = false;
        }
    }
}
