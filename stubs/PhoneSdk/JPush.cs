// Stand-in for the JPush push SDK (not its code): no push service here, so no notification ever arrives.
namespace JPush
{
    public static class JPushBinding
    {
        public static void SetDebug(bool enable) { }

        /// <summary>The SDK would send its callbacks to the object of this name.</summary>
        public static void Init(string gameObjectName) { }
    }
}
