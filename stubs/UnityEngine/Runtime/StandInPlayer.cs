// Stand-in for the Unity player loop: boots the game (RuntimeInitializeOnLoadMethod, first scene), runs frames (Start, Update, coroutines, LateUpdate, end of frame, Destroy, scene loads, Time), loads scenes as a root object holding the scene's controller (with the objects a scene holds switched off), enters a scene animator's state, and prints the object tree.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class StandInPlayer
    {
        internal static int Tick;
        internal static FramePhase Phase = FramePhase.Outside;

        static readonly List<Assembly> s_game = new List<Assembly>();
        static readonly Dictionary<string, Type> s_controllerCache = new Dictionary<string, Type>();
        static readonly List<(Object obj, float due)> s_destroys = new List<(Object, float)>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> s_loads = new List<(string, LoadSceneMode, AsyncOperation)>();
        static readonly List<(int handle, AsyncOperation op)> s_unloads = new List<(int, AsyncOperation)>();
        static readonly ConcurrentQueue<Action> s_posted = new ConcurrentQueue<Action>();
        static int s_httpInFlight;
        static readonly AutoResetEvent s_httpSignal = new AutoResetEvent(false);

        public static IDictionary<string, string> SceneControllers { get; } = DefaultControllers();

        /// <summary>Other root objects a scene holds beside its controller (scene name to MonoBehaviour class names), filled like the controller.</summary>
        public static IDictionary<string, List<string>> SceneObjects { get; } = DefaultSceneObjects();

        static Dictionary<string, List<string>> DefaultSceneObjects()
        {
            // The Common scene, loaded beside each screen, holds the header, footer, back button, transition, event mask and system canvases and the sound manager.
            return new Dictionary<string, List<string>> { { "Common", new List<string> { "HeaderCanvas", "FooterCanvas", "BackCanvas", "TransitionCanvas", "EventMaskCanvas", "SystemCanvas", "SoundManager" } } };
        }

        // Objects a scene holds switched off (paths under its root) until the game switches them on.
        static readonly Dictionary<string, string[]> s_inactive = new Dictionary<string, string[]> { { "Login", new[] { "noiseTypographyParts", "noiseTypographyBackgroundParts" } } };

        static Dictionary<string, string> DefaultControllers()
        {
            return new Dictionary<string, string> { { "Login", "LoginMenuController" }, { "Mypage", "MyPageController" }, { "Sale", "CardSaleController" }, { "DeckJobSelection", "DeckJobSelectController" }, { "GuildBoxGachaTop", "GuildBoxGachaController" }, { "CleanPlay", "CleanPlayManager" }, { "CleanUi", "CleanUiManager" }, { "QuestBattlePlay", "QuestBattlePlayManager" }, { "QuestBattleUI", "QuestBattleUiManager" }, { "GvgBattlePlay", "GvgBattlePlayManager" }, { "GvgBattleUI", "GvgBattleUiManager" } };
        }

        public static bool QuitRequested { get { return Application.s_quitRequested; } }

        static Assembly ResolveEngineAssembly(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            return name == "UnityEngine" || name.StartsWith("UnityEngine.") ? typeof(GameObject).Assembly : null;
        }

        public static void Boot(string firstScene, params Assembly[] game)
        {
            // The thread that runs the player is the engine's main thread, a foreground thread (the game tells it apart by IsBackground).
            Thread.CurrentThread.IsBackground = false;
            // The engine's assemblies (UnityEngine, UnityEngine.UI, ...) are all this one: names that ask for them resolve here.
            AppDomain.CurrentDomain.AssemblyResolve -= ResolveEngineAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveEngineAssembly;
            foreach (Assembly a in game ?? new Assembly[0])
                if (a != null && !s_game.Contains(a)) s_game.Add(a);
            List<(MethodInfo m, bool before)> inits = new List<(MethodInfo, bool)>();
            foreach (Assembly a in s_game)
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object attr = m.GetCustomAttributes(false).FirstOrDefault(x => x.GetType().Name == "RuntimeInitializeOnLoadMethodAttribute");
                        if (attr == null || m.GetParameters().Length != 0 || m.ContainsGenericParameters) continue;
                        object lt = attr.GetType().GetProperty("loadType")?.GetValue(attr);
                        // Every load type but AfterSceneLoad counts as before the scene, and these
                        // methods run in the order they are found; Unity instead runs them grouped
                        // by load type, from subsystem registration through to before scene load.
                        inits.Add((m, lt != null && lt.ToString() != "AfterSceneLoad"));
                    }
            }
            foreach (var i in inits.Where(i => i.before)) RunInit(i.m);
            if (!string.IsNullOrEmpty(firstScene)) LoadNow(firstScene, LoadSceneMode.Single, null);
            foreach (var i in inits.Where(i => !i.before)) RunInit(i.m);
        }

        static void RunInit(MethodInfo m)
        {
            try { m.Invoke(null, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void Each(string message, bool startedOnly)
        {
            foreach (MonoBehaviour mb in Lifecycle.Behaviours.ToArray())
            {
                if (mb.m_destroyed || !mb.m_started && startedOnly || !mb.isActiveAndEnabled) continue;
                Lifecycle.Message(mb, message);
            }
        }

        public static void Frame()
        {
            Thread.CurrentThread.IsBackground = false;
            Tick++;
            Time.BeginFrame();
            try
            {
                Phase = FramePhase.Fixed;
                // Coroutines waiting for the fixed step resume here, before FixedUpdate, whereas
                // Unity resumes them after the FixedUpdate calls.
                Coroutines.Resume(FramePhase.Fixed);
                Phase = FramePhase.Update;
                foreach (MonoBehaviour mb in Lifecycle.Behaviours.ToArray())
                {
                    if (mb.m_destroyed || mb.m_started || !mb.m_awoken || !mb.isActiveAndEnabled) continue;
                    mb.m_started = true;
                    Lifecycle.Message(mb, "Start");
                }
                // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
                // times a frame depending on the fixed time step.
                Each("FixedUpdate", true);
                RunPosted();
                Each("Update", true);
                Invokes.Run();
                Coroutines.Resume(FramePhase.Update);
                Each("LateUpdate", true);
                Phase = FramePhase.EndOfFrame;
                Coroutines.Resume(FramePhase.EndOfFrame);
                Phase = FramePhase.Outside;
                ProcessDestroys();
                ProcessScenes();
                Coroutines.ResumeCompletedLoads();
            }
            finally
            {
                Phase = FramePhase.Outside;
                Time.EndFrame();
            }
            // While any request is running, the frame waits up to 33 milliseconds for one to
            // finish, so a run of frames does not use up its count before the worker thread
            // answers; Unity's loop does not wait on requests.
            if (Volatile.Read(ref s_httpInFlight) > 0) s_httpSignal.WaitOne(33);
        }

        public static int RunFrames(int n)
        {
            int i = 0;
            for (; i < n && !QuitRequested; i++) Frame();
            return i;
        }

        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; ; i++)
            {
                if (done()) return true;
                if (i >= maxFrames || QuitRequested) return false;
                Frame();
            }
        }

        /// <summary>Does the part of a scene's animator: the animator on owner, whose states hold a T, enters the named state.</summary>
        public static void EnterState<T>(Component owner, string state) where T : StateMachineBehaviour
        {
            Animator animator = owner.GetComponent<Animator>() ?? owner.gameObject.AddComponent<Animator>();
            animator.GetBehaviour<T>();
            animator.Play(state);
        }

        // --- main-thread work from other threads (HTTP) ---
        internal static void Post(Action a) { s_posted.Enqueue(a); }

        static void RunPosted()
        {
            while (s_posted.TryDequeue(out Action a))
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void HttpStarted() { Interlocked.Increment(ref s_httpInFlight); }

        internal static void HttpFinished() { Interlocked.Decrement(ref s_httpInFlight); s_httpSignal.Set(); }

        // --- destroy ---
        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_destroys.Add((obj, Time.time + Math.Max(0f, t)));
        }

        internal static void DestroyNow(Object obj) { Lifecycle.Destroy(obj); }

        static void ProcessDestroys()
        {
            List<(Object obj, float due)> ready = s_destroys.Where(d => d.due <= Time.time + 1e-5f).ToList();
            s_destroys.RemoveAll(d => d.due <= Time.time + 1e-5f);
            foreach (var d in ready) Lifecycle.Destroy(d.obj);
        }

        // --- scenes ---
        internal static AsyncOperation RequestLoad(string name, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            s_loads.Add((name, mode, op));
            return op;
        }

        internal static AsyncOperation RequestUnload(int handle)
        {
            AsyncOperation op = new AsyncOperation();
            s_unloads.Add((handle, op));
            return op;
        }

        static void ProcessScenes()
        {
            // A load asked for while a scene is activated (by its Awake) waits for the next frame, as in the engine.
            for (int pending = s_loads.Count; pending > 0 && s_loads.Count > 0; pending--)
            {
                var l = s_loads[0];
                if (!l.op.allowSceneActivation) { l.op.SetProgress(0.9f); break; }
                s_loads.RemoveAt(0);
                // Every queued load finishes inside this frame's scene step, whether asked for
                // synchronously or not, while Unity's asynchronous loads run over several frames.
                LoadNow(l.name, l.mode, l.op);
            }
            foreach (var u in s_unloads.ToArray())
            {
                s_unloads.Remove(u);
                UnloadNow(u.handle);
                u.op.Complete();
            }
        }

        internal static bool UnloadNow(int handle)
        {
            SceneData s;
            if (!SceneData.ByHandle.TryGetValue(handle, out s) || !s.isLoaded || !SceneData.Loaded.Contains(s)) return false;
            foreach (GameObject g in s.roots.ToArray()) Lifecycle.Destroy(g);
            s.roots.Clear();
            s.isLoaded = false;
            SceneData.Loaded.Remove(s);
            if (SceneData.Active == s) SceneData.Active = SceneData.Loaded.FirstOrDefault();
            if (s.buildIndex >= 0 || s.name != "") SceneManager.RaiseUnloaded(new Scene(s.handle));
            return true;
        }

        static void LoadNow(string name, LoadSceneMode mode, AsyncOperation op)
        {
            Debug.Log("[StandInPlayer] load scene " + name + " (" + mode + ")");
            SceneData s = new SceneData(name, SceneData.IndexOfName(name)) { isLoaded = true };
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in SceneData.Loaded.ToArray())
                {
                    // Objects made before the first scene (RuntimeInitializeOnLoadMethod) belong to that scene, as in the engine.
                    if (old.buildIndex < 0 && old.name == "")
                        foreach (GameObject g in old.roots.ToArray()) g.MoveToScene(s);
                    UnloadNow(old.handle);
                }
                s_destroys.RemoveAll(d => d.obj.m_destroyed);
            }
            SceneData.Loaded.Add(s);
            if (mode == LoadSceneMode.Single || SceneData.Active == null)
            {
                Scene before = SceneData.Active == null ? default(Scene) : new Scene(SceneData.Active.handle);
                SceneData.Active = s;
                SceneManager.RaiseActiveChanged(before, new Scene(s.handle));
            }
            Time.LevelLoaded();
            GameObject root = new GameObject(name, false);
            root.m_placeholder = true;
            root.MoveToScene(s);
            // The scene's UI (its placeholders are RectTransforms) sits in a canvas, as in the scene.
            Lifecycle.AddComponent(root, typeof(Canvas), false, 0);
            Type controller = FindController(name);
            if (controller != null) Lifecycle.AddComponent(root, controller, true, 0);
            else Debug.Log("[StandInPlayer] no controller found for scene " + name + ": root object alone");
            if (s_inactive.TryGetValue(name, out string[] off))
                foreach (string path in off) root.transform.Find(path)?.gameObject.SetActive(false);
            if (SceneObjects.TryGetValue(name, out List<string> held))
                foreach (string n in held)
                {
                    Type behaviour = MonoBehaviourNamed(n);
                    if (behaviour == null) { Debug.Log("[StandInPlayer] no MonoBehaviour named " + n + " for scene " + name); continue; }
                    GameObject g = new GameObject(n, false);
                    g.m_placeholder = true;
                    g.MoveToScene(s);
                    Lifecycle.AddComponent(g, behaviour, true, 0);
                }
            op?.Complete();
            SceneManager.RaiseLoaded(new Scene(s.handle), mode);
        }

        static IEnumerable<Type> GameTypes()
        {
            foreach (Assembly a in s_game)
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types) yield return t;
            }
        }

        static Type MonoBehaviourNamed(string simpleName)
        {
            return GameTypes().FirstOrDefault(t => t.Name == simpleName && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
        }

        static Type FindController(string name)
        {
            Type t;
            if (s_controllerCache.TryGetValue(name, out t)) return t;
            t = MonoBehaviourNamed(name + "Controller") ?? MonoBehaviourNamed(name);
            string mapped;
            if (t == null && SceneControllers.TryGetValue(name, out mapped)) t = MonoBehaviourNamed(mapped);
            s_controllerCache[name] = t;
            return t;
        }

        // --- tree dump ---
        public static string DumpTree()
        {
            StringBuilder sb = new StringBuilder();
            List<SceneData> scenes = new List<SceneData>(SceneData.Loaded);
            if (SceneData.DontDestroy.roots.Count > 0) scenes.Add(SceneData.DontDestroy);
            foreach (SceneData s in scenes)
            {
                sb.Append("Scene \"").Append(s.name).Append('"').Append(s == SceneData.Active ? " (active)" : "").AppendLine();
                foreach (GameObject g in s.roots.ToArray()) Dump(sb, g, 1);
            }
            return sb.ToString();
        }

        static void Dump(StringBuilder sb, GameObject g, int depth)
        {
            if (g.m_destroyed) return;
            string indent = new string(' ', depth * 2);
            sb.Append(indent).Append(g.name).Append(g.activeSelf ? "" : " [inactive]").Append(" : ");
            sb.Append(string.Join(", ", g.m_components.Where(c => !c.m_destroyed).Select(c => c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""))));
            sb.AppendLine();
            foreach (Component c in g.m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                string text;
                try
                {
                    PropertyInfo p = c.GetType().GetProperty("text", BindingFlags.Instance | BindingFlags.Public, null, typeof(string), Type.EmptyTypes, null);
                    if (p == null || !p.CanRead) continue;
                    text = (string)p.GetValue(c);
                }
                catch { continue; }
                sb.Append(indent).Append("  ").Append(c.GetType().Name).Append(".text = \"").Append(text).Append('"').AppendLine();
            }
            foreach (Transform ch in g.transform.m_children.ToArray()) Dump(sb, ch.m_gameObject, depth + 1);
        }

        public static void Reset()
        {
            foreach (GameObject g in SceneData.AllRoots().ToArray())
            {
                try { Lifecycle.Destroy(g); } catch (Exception e) { Debug.LogException(e); }
            }
            Coroutines.Clear();
            Invokes.Clear();
            Lifecycle.Behaviours.Clear();
            Lifecycle.Suspended = 0;
            s_destroys.Clear();
            s_loads.Clear();
            s_unloads.Clear();
            while (s_posted.TryDequeue(out _)) { }
            s_controllerCache.Clear();
            s_game.Clear();
            SceneData.ResetAll();
            SceneData.BuildNames.Clear();
            SceneManager.ClearEvents();
            SceneControllers.Clear();
            foreach (var kv in DefaultControllers()) SceneControllers[kv.Key] = kv.Value;
            SceneObjects.Clear();
            foreach (var kv in DefaultSceneObjects()) SceneObjects[kv.Key] = kv.Value;
            Tick = 0;
            Phase = FramePhase.Outside;
            Time.ResetTime();
            Application.ResetState();
            PlayerPrefs.Reload();
            Resources.ClearCache();
        }
    }
}
