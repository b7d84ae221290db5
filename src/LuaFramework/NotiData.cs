namespace LuaFramework
{
    /// <summary>
    /// 消息传递缓存类
    /// </summary>
    public class NotiData
    {   
        /// <summary>
        /// 消息传递缓存类构造函数
        /// </summary>
        /// <param name="name">事件名称</param>
        public NotiData(string name, object param)
        {
            // Name plus one untyped parameter; the parameter may be null.
            evName = name;
            evParam = param;
        }

        public string evName;
        public object evParam;
    }
}
