namespace LuaFramework
{
    /// <summary>
    /// 通信协议
    /// </summary>
    public class Protocal
    {
        /// <summary>
        /// Connection event codes, all distinct: connect, unexpected drop, normal disconnect.
        /// </summary>
        public const int Connect = 101; //连接服务器
        public const int Exception = 102; //异常掉线
        public const int Disconnect = 103; //正常斷線
    }
}
