/*
 * Pairs the resource version number with the list of bundle entries described by
 * AssetBundleConfig02.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    public class AssetBundleConfigFile
    {
        public int verRes;//资源版本，资源有变动时，该值需要加1。AB包文件名中的trieRes即本字段的值。
        public List<AssetBundleConfig02> abCfgArr;
        public AssetBundleConfigFile()
        {

        }
    }
}
