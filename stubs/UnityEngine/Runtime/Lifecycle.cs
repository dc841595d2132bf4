// Stand-in for Unity's native component lifecycle: AddComponent, Awake/OnEnable/OnDisable/OnDestroy found by reflection, activation of hierarchies, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static int Suspended;   // > 0 while a scene, prefab or clone is being built: no Awake/OnEnable yet

        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (s_methods)
            {
                if (s_methods.TryGetValue((type, name), out MethodInfo found)) return found;
                MethodInfo best = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                        if (best == null || m.GetParameters().Length < best.GetParameters().Length) best = m;
                    }
                    if (best != null) break;
                }
                s_methods[(type, name)] = best;
                return best;
            }
        }

        internal static object CallMethod(Object mb, string name, object arg, out bool found)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            found = m != null;
            if (m == null) return null;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                args = new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try
            {
                return m.Invoke(m.IsStatic ? null : mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
            }
            catch (Exception e)
            {
                Debug.LogException(e, mb);
            }
            return null;
        }

        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            CallMethod(mb, name, arg, out bool found);
            return found;
        }

        internal static void Message(Object mb, string name)
        {
            if (FindMethod(mb.GetType(), name) == null) return;
            object r = CallMethod(mb, name, null, out _);
            if (name == "Start" && r is IEnumerator e && mb is MonoBehaviour b && !b.m_destroyed && b.gameObject.activeInHierarchy) Coroutines.Start(b, e, null);
        }

        internal static bool CanAutoAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters && type != typeof(Transform);
        }

        internal static Component AddComponent(GameObject go, Type type, bool fill, int depth)
        {
            if (go == null || go.m_destroyed) return null;
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(RectTransform)) return MakeRect(go);
            Suspended++;
            Component c;
            try
            {
                foreach (Type req in RequiredTypes(type))
                    if (go.Own(req) == null && !req.IsAbstract) AddComponent(go, req, fill, depth);
                c = (Component)Activator.CreateInstance(type, true);
                c.m_gameObject = go;
                go.m_components.Add(c);
                if (c is MonoBehaviour mb) Behaviours.Add(mb);
                if (fill) SerializedFields.Fill(c, go, depth);
                // As in Unity, a component added by code has its serialized values made (empty arrays, lists and strings); its object references stay null.
                else SerializedFields.Fill(c, null, depth);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
                return null;
            }
            finally
            {
                Suspended--;
            }
            if (go.activeInHierarchy) Activate(go);
            return c;
        }

        static IEnumerable<Type> RequiredTypes(Type type)
        {
            foreach (object a in type.GetCustomAttributes(true))
            {
                if (a.GetType().Name != "RequireComponent" && a.GetType().Name != "RequireComponentAttribute") continue;
                foreach (FieldInfo f in a.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.FieldType == typeof(Type) && f.GetValue(a) is Type t && typeof(Component).IsAssignableFrom(t)) yield return t;
            }
        }

        static RectTransform MakeRect(GameObject go)
        {
            Transform old = go.transform;
            if (old is RectTransform r) return r;
            RectTransform rt = new RectTransform();
            rt.m_gameObject = go;
            rt.CopyFrom(old);
            rt.m_parent = old.m_parent;
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
            rt.m_children.AddRange(old.m_children);
            foreach (Transform ch in old.m_children) ch.m_parent = rt;
            old.m_children.Clear();
            old.m_destroyed = true;
            go.m_components[0] = rt;
            return rt;
        }

        // Awake then OnEnable, per component, for every object of the subtree that is active in the hierarchy.
        internal static void Activate(GameObject go)
        {
            if (Suspended > 0 || go == null || go.m_destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                if (!go.activeInHierarchy) return;
                if (!mb.m_awoken)
                {
                    mb.m_awoken = true;
                    Message(mb, "Awake");
                }
                if (mb.m_enabled && !mb.m_onEnableCalled && !mb.m_destroyed && go.activeInHierarchy)
                {
                    mb.m_onEnableCalled = true;
                    Message(mb, "OnEnable");
                }
            }
            foreach (Transform ch in go.transform.m_children.ToArray())
                Activate(ch.m_gameObject);
        }

        // OnDisable for every enabled behaviour of the subtree, and its coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                Coroutines.StopAll(mb);
                if (mb.m_onEnableCalled)
                {
                    mb.m_onEnableCalled = false;
                    Message(mb, "OnDisable");
                }
            }
            foreach (Transform ch in go.transform.m_children.ToArray())
                Deactivate(ch.m_gameObject);
        }

        internal static void DeactivateAfter(GameObject go) { Deactivate(go); }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy || Suspended > 0) return;
            if (mb.m_enabled)
            {
                if (!mb.m_awoken) { mb.m_awoken = true; Message(mb, "Awake"); }
                if (mb.m_enabled && !mb.m_onEnableCalled) { mb.m_onEnableCalled = true; Message(mb, "OnEnable"); }
            }
            else if (mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = false;
                Message(mb, "OnDisable");
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null || obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                List<GameObject> all = new List<GameObject>(go.SelfAndDescendants(true));
                foreach (GameObject g in all)
                    foreach (Component c in g.m_components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) Message(mb, "OnDestroy");
                Transform p = go.transform.m_parent;
                if (p != null) p.m_children.Remove(go.transform);
                else go.MoveToScene(null);
                go.transform.m_parent = null;
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.m_components)
                    {
                        c.m_destroyed = true;
                        if (c is MonoBehaviour mb) { Behaviours.Remove(mb); Coroutines.StopAll(mb); Invokes.Cancel(mb, null); }
                    }
                    g.m_destroyed = true;
                }
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            // A component is removed here even when another component on the same object declares
            // RequireComponent on its type, unlike Unity, which refuses to remove it and logs an
            // error.
            if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    Coroutines.StopAll(mb);
                    Invokes.Cancel(mb, null);
                    if (mb.m_onEnableCalled) { mb.m_onEnableCalled = false; Message(mb, "OnDisable"); }
                    if (mb.m_awoken) Message(mb, "OnDestroy");
                    Behaviours.Remove(mb);
                }
                comp.m_gameObject?.m_components.Remove(comp);
                comp.m_destroyed = true;
                return;
            }
            obj.m_destroyed = true;
        }
    }
}
