// Stand-in for Unity's UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode): scenes are not in the repository, so loading scene N makes a root object N holding N's controller (see StandInPlayer).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    internal sealed class SceneData
    {
        static int s_nextHandle;
        internal static readonly Dictionary<int, SceneData> ByHandle = new Dictionary<int, SceneData>();
        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        internal static readonly List<string> BuildNames = new List<string>();
        internal static SceneData Active;
        static SceneData s_dontDestroy;

        internal readonly int handle;
        internal readonly string name;
        internal readonly int buildIndex;
        internal bool isLoaded;
        internal readonly List<GameObject> roots = new List<GameObject>();

        internal SceneData(string name, int buildIndex)
        {
            handle = ++s_nextHandle;
            this.name = name;
            this.buildIndex = buildIndex;
            ByHandle[handle] = this;
        }

        internal static int IndexOfName(string name)
        {
            int i = BuildNames.IndexOf(name);
            if (i < 0) { BuildNames.Add(name); i = BuildNames.Count - 1; }
            return i;
        }

        internal static SceneData DontDestroy
        {
            get
            {
                if (s_dontDestroy == null) s_dontDestroy = new SceneData("DontDestroyOnLoad", -1) { isLoaded = true };
                return s_dontDestroy;
            }
        }

        // Before the first scene load, objects go to an untitled scene, as in the engine.
        internal static SceneData ActiveOrInitial()
        {
            if (Active == null)
            {
                Active = new SceneData("", -1) { isLoaded = true };
                Loaded.Add(Active);
            }
            return Active;
        }

        internal static IEnumerable<GameObject> AllRoots()
        {
            foreach (SceneData s in Loaded.ToArray())
                foreach (GameObject g in s.roots.ToArray()) yield return g;
            if (s_dontDestroy != null)
                foreach (GameObject g in s_dontDestroy.roots.ToArray()) yield return g;
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject root in AllRoots())
                foreach (GameObject g in root.SelfAndDescendants(true)) yield return g;
        }

        internal static void ResetAll()
        {
            Loaded.Clear();
            ByHandle.Clear();
            Active = null;
            s_dontDestroy = null;
        }
    }

    public struct Scene
    {
        int m_Handle;

        internal Scene(int handle) { m_Handle = handle; }

        SceneData Data { get { SceneData d; return SceneData.ByHandle.TryGetValue(m_Handle, out d) ? d : null; } }

        public int handle { get { return m_Handle; } }

        public string name { get { return Data?.name; } }

        /// <summary>
        /// Builds the path from a fixed Assets/Scenes folder and the scene name in this stub, so a
        /// scene named Menu gives Assets/Scenes/Menu.unity; Unity returns the scene asset's real
        /// project path.
        /// </summary>
        public string path { get { return Data == null ? null : "Assets/Scenes/" + Data.name + ".unity"; } }

        public int buildIndex { get { return Data == null ? -1 : Data.buildIndex; } }

        public bool isLoaded { get { return Data != null && Data.isLoaded; } }

        public int rootCount { get { return Data == null ? 0 : Data.roots.Count; } }

        public bool IsValid() { return Data != null; }

        public GameObject[] GetRootGameObjects() { return Data == null ? new GameObject[0] : Data.roots.Where(g => !g.m_destroyed).ToArray(); }

        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(GetRootGameObjects()); }

        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }

        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }

        public override bool Equals(object other) { return other is Scene s && s.m_Handle == m_Handle; }

        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static void RaiseLoaded(Scene s, LoadSceneMode mode) { sceneLoaded?.Invoke(s, mode); }
        internal static void RaiseUnloaded(Scene s) { sceneUnloaded?.Invoke(s); }
        internal static void RaiseActiveChanged(Scene from, Scene to) { activeSceneChanged?.Invoke(from, to); }

        internal static void ClearEvents() { sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }

        public static int sceneCount { get { return SceneData.Loaded.Count; } }

        /// <summary>
        /// Counts only the names registered so far, because IndexOfName appends each name it has
        /// not seen. The count grows as new names arrive; in Unity it is the fixed number of scenes
        /// in the build settings.
        /// </summary>
        public static int sceneCountInBuildSettings { get { return SceneData.BuildNames.Count; } }

        public static Scene GetActiveScene() { return new Scene(SceneData.ActiveOrInitial().handle); }

        public static bool SetActiveScene(Scene scene)
        {
            SceneData d;
            if (!SceneData.ByHandle.TryGetValue(scene.handle, out d) || !d.isLoaded || !SceneData.Loaded.Contains(d)) return false;
            Scene old = GetActiveScene();
            SceneData.Active = d;
            if (old != scene) RaiseActiveChanged(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index) { return new Scene(SceneData.Loaded[index].handle); }

        public static Scene GetSceneByName(string name)
        {
            // Matches only the exact scene name in this stub; Unity's GetSceneByName also accepts
            // a scene path.
            SceneData d = SceneData.Loaded.FirstOrDefault(s => s.name == name);
            return d == null ? default(Scene) : new Scene(d.handle);
        }

        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            SceneData d = SceneData.Loaded.FirstOrDefault(s => s.buildIndex == buildIndex);
            return d == null ? default(Scene) : new Scene(d.handle);
        }

        /// <summary>
        /// An index with no registered name gives "Scene" plus the index (7 gives Scene7), and that
        /// name is then loaded; Unity does not load a build index missing from the build settings
        /// and logs an error instead.
        /// </summary>
        static string NameOf(int index) { return index >= 0 && index < SceneData.BuildNames.Count ? SceneData.BuildNames[index] : "Scene" + index; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { StandInPlayer.RequestLoad(sceneName, mode); }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameOf(sceneBuildIndex), mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return StandInPlayer.RequestLoad(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameOf(sceneBuildIndex), mode); }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex)); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded) return null;
            return StandInPlayer.RequestUnload(scene.handle);
        }

        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(string sceneName) { return UnloadScene(GetSceneByName(sceneName)); }

        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(int sceneBuildIndex) { return UnloadScene(GetSceneByBuildIndex(sceneBuildIndex)); }

        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded) return false;
            return StandInPlayer.UnloadNow(scene.handle);
        }
    }
}
