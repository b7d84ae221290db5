// Engine stand-in (not Unity's code): an asset bundle is a zip file of assets, read by the same rules as the
// Resources folder (see Assets.cs); an asset is found by its file name with or without the ending, and one
// that isn't in the bundle loads as null.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        ZipArchive zip;

        /// <summary>Null when the file is missing or is not a bundle, as in Unity.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? LoadFromMemory(File.ReadAllBytes(path)) : null;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try { return new AssetBundle { zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read) }; }
            catch (InvalidDataException) { return null; }
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            if (zip == null) return null;
            ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => e.Name == name || Path.GetFileNameWithoutExtension(e.Name) == name);
            if (entry == null) return null;
            return Resources.FromFile(entry.Name, () =>
            {
                using (Stream s = entry.Open())
                using (MemoryStream m = new MemoryStream())
                {
                    s.CopyTo(m);
                    return m.ToArray();
                }
            }, type, Path.GetFileNameWithoutExtension(entry.Name));
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest { asset = LoadAsset(name, type) };
            request.Finish();
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (zip != null) zip.Dispose();
            zip = null;
        }
    }
}
