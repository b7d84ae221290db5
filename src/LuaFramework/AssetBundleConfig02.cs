/*
 * Holds one asset bundle's description: name, md5, key, must-update flag, contained file paths and
 * dependency list.
 */
using System.Collections.Generic;

namespace LuaFramework
{
    public class AssetBundleConfig02
    {
        public string name;
        public string md5;
        public string aesKey;//AB包文件使用的AES加密密钥
        public bool updMust;//该bundle包在launch阶段是否必须更新
        public List<string> fileArr;///AB包中包含的资源文件【路径】
        public List<string> bundleArr;//该包文件依赖的【AB包】数组，指向所需依赖包的索引。利用相对位置表达依赖关系，避免了直接使用文件名表达依赖关系，后者一旦发生文件的重命名会导致失效。
        /// <summary>
        /// Every string starts empty and both lists start empty, so a fresh entry has no null
        /// fields.
        /// </summary>
        public AssetBundleConfig02()
        {
            name = string.Empty;
            md5 = string.Empty;
            aesKey = string.Empty;
            updMust = false;
            fileArr = new List<string>();
            bundleArr = new List<string>();
        }
    }
}
