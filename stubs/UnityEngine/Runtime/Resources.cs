// Stand-in for Unity's UnityEngine.Resources: the art is not in the repository, so every load answers a blank placeholder (a placeholder prefab GameObject, a new empty asset of the asked type), the same one per path and type.
// A prefab that the game ships as a description (<resources folder>/<path>.prefab.json: its components with their field values,
// and its children; "${NAME}" in a string is the environment variable NAME) is built from it. The resources folder is the
// environment variable UNITY_RESOURCES_ROOT, else the folder Resources beside the program. LoadAll answers the descriptions in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_cache = new Dictionary<(string, Type), Object>();

        internal static void ClearCache() { s_cache.Clear(); }

        internal static string LastPart(string path)
        {
            if (path == null) return "";
            int i = path.LastIndexOf('/');
            return i < 0 ? path : path.Substring(i + 1);
        }

        // A blank asset of the asked type: a GameObject prefab for GameObject/Object, a prefab holding the component for a component type.
        internal static Object Placeholder(string name, Type type)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, true);
                go.m_placeholder = true;
                Lifecycle.AddComponent(go, typeof(RectTransform), false, 0);
                if (type == null || type == typeof(Object) || type == typeof(GameObject)) return go;
                return go.OwnOrPlaceholder(type);
            }
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            Object o;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) o = ScriptableObject.CreateInstance(type);
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(1, 1);
            else o = NewBlank(type);
            if (o != null) o.name = name;
            return o;
        }

        static Object NewBlank(Type type)
        {
            try
            {
                if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    return (Object)Activator.CreateInstance(type, true);
                ConstructorInfo c = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(k => k.GetParameters().Length).FirstOrDefault();
                if (c == null) return null;
                object[] args = c.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                return (Object)c.Invoke(args);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Resources: no blank " + type.Name + ": " + (e.InnerException ?? e).Message);
                return null;
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance ?? typeof(Object);
            return Load(path, t, () => PrefabDescription.Load(path, t) ?? Placeholder(LastPart(path), t));
        }

        static Object Load(string path, Type t, Func<Object> make)
        {
            Object o;
            if (s_cache.TryGetValue((path, t), out o) && o != null) return o;
            o = make();
            if (o != null) s_cache[(path, t)] = o;
            return o;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.m_asset = Load(path, type);
            r.Complete();
            return r;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        // The assets of a folder (and its subfolders) of type systemTypeInstance: the prefab descriptions found there; missing art adds none.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(PrefabDescription.Root, path ?? "");
            Object[] found = !Directory.Exists(dir) ? new Object[0] : Directory.GetFiles(dir, "*.prefab.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Path.GetRelativePath(PrefabDescription.Root, f).Replace('\\', '/').Replace(".prefab.json", ""))
                .Select(p => Load(p, systemTypeInstance, () => PrefabDescription.Load(p, systemTypeInstance))).Where(o => o != null).ToArray();
            Object[] all = (Object[])Array.CreateInstance(systemTypeInstance, found.Length);
            Array.Copy(found, all, found.Length);
            return all;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return (T[])LoadAll(path, typeof(T)); }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        public static void UnloadAsset(Object assetToUnload) { }
    }
}
