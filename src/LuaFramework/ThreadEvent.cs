/*
 * A key and a list of parameters describing an event.
 */
using System.Collections.Generic;

namespace LuaFramework
{
    /// <summary>
    /// 子线程中的事件
    /// </summary>
    public class ThreadEvent
    {
        public string Key;
        public List<object> evParams = new List<object>();
    }
}
