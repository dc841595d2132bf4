// Stand-in for Unity's UnityEngine.AssetBundle: loading from a file or memory reads the bytes; the assets asked for are blank placeholders (the art is not in the repository) but for the prefabs that a bundle of JSON bytes describes (PrefabDescription), the same ones for a bundle read again from the same bytes, as a real bundle holds the same assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        byte[] m_bytes;
        readonly Dictionary<(string, Type), Object> m_assets = new Dictionary<(string, Type), Object>();
        static readonly Dictionary<(string, string, Type), Object> s_assetsByContent = new Dictionary<(string, string, Type), Object>();
        string m_content;

        AssetBundle() { }

        internal static AssetBundle FromBytes(string name, byte[] bytes)
        {
            AssetBundle b = new AssetBundle { m_bytes = bytes ?? new byte[0] };
            b.m_content = Convert.ToBase64String(System.Security.Cryptography.SHA1.HashData(b.m_bytes));
            b.name = name;
            s_loaded.Add(b);
            return b;
        }

        public Object mainAsset { get { return LoadAsset(name, typeof(Object)); } }

        public bool isStreamedSceneAssetBundle { get { return false; } }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0u, 0ul); }

        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0ul); }

        /// <summary>
        /// The crc and offset are ignored in this stub; Unity checks a nonzero crc and fails on a
        /// mismatch, and starts reading offset bytes into the file.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return FromBytes(Path.GetFileNameWithoutExtension(path), File.ReadAllBytes(path));
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return Done(LoadFromFile(path)); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return Done(LoadFromFile(path, crc)); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset) { return Done(LoadFromFile(path, crc, offset)); }

        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0u); }

        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) { return binary == null ? null : FromBytes("memory", binary); }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return Done(LoadFromMemory(binary)); }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc) { return Done(LoadFromMemory(binary, crc)); }

        static AssetBundleCreateRequest Done(AssetBundle b)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest { assetBundle = b };
            r.Complete();
            return r;
        }

        /// <summary>
        /// Always true in this stub; Unity's Contains is true only for names the bundle holds.
        /// </summary>
        public bool Contains(string name) { return true; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public Object LoadAsset(string name, Type type)
        {
            Type t = type ?? typeof(Object);
            Object o;
            // Where Unity gives null for a name the bundle lacks, this stub falls back to a
            // placeholder from Resources.Placeholder.
            if (!s_assetsByContent.TryGetValue((m_content, name, t), out o) || o == null)
                o = PrefabDescription.LoadFromBundle(m_bytes, name, t) ?? Resources.Placeholder(Resources.LastPart(name), t);
            if (o != null) m_assets[(name, t)] = s_assetsByContent[(m_content, name, t)] = o;
            return o;
        }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest r = new AssetBundleRequest();
            r.m_asset = LoadAsset(name, type);
            r.m_all = r.m_asset == null ? new Object[0] : new[] { r.m_asset };
            r.Complete();
            return r;
        }

        /// <summary>
        /// These give empty arrays in this stub; Unity lists every asset, asset name or scene path
        /// in the bundle.
        /// </summary>
        public Object[] LoadAllAssets() { return new Object[0]; }

        public Object[] LoadAllAssets(Type type) { return (Object[])Array.CreateInstance(type, 0); }

        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            AssetBundleRequest r = new AssetBundleRequest();
            r.Complete();
            return r;
        }

        public string[] GetAllAssetNames() { return new string[0]; }

        public string[] GetAllScenePaths() { return new string[0]; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            s_loaded.Remove(this);
            if (unloadAllLoadedObjects)
                foreach (Object o in m_assets.Values) Lifecycle.Destroy(o);
            m_assets.Clear();
            m_bytes = null;
            m_destroyed = true;
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle b in s_loaded.ToArray()) b.Unload(unloadAllObjects);
        }

        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() { return s_loaded.ToArray(); }
    }
}
