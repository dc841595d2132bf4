// Stand-in for Unity's scene/prefab deserialization and Instantiate: fills serialized fields with blank placeholders (scenes and art are not in the repository) and clones object trees with references remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        internal const int MaxDepth = 3;
        // An instance of a placeholder prefab is filled deeper than a scene: prefab views nest further.
        internal const int InstanceDepth = 6;
        [ThreadStatic] static int s_maxDepth;
        static int Limit { get { return s_maxDepth == 0 ? MaxDepth : s_maxDepth; } }
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool HasAttribute(MemberInfo m, string name)
        {
            foreach (CustomAttributeData a in m.CustomAttributes)
                if (a.AttributeType.Name == name) return true;
            return false;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            return f.IsPublic || HasAttribute(f, "SerializeField") || HasAttribute(f, "SerializeFieldAttribute");
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(RectTransform);
        }

        // Fills the null serialized fields of target (a component, or a plain [Serializable] object held by one).
        internal static void Fill(object target, GameObject owner, int depth)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!IsSerialized(f)) continue;
                    object v;
                    try { v = f.GetValue(target); } catch { continue; }
                    if (!ReferenceEquals(v, null)) continue;
                    object nv = Make(f.FieldType, f.Name, owner, depth);
                    if (nv != null) f.SetValue(target, nv);
                }
            }
        }

        internal static GameObject NewPlaceholderChild(GameObject owner, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.m_placeholder = true;
            if (owner != null) go.transform.SetParent(owner.transform, false);
            return go;
        }

        static object Make(Type type, string name, GameObject owner, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return owner == null ? null : NewPlaceholderChild(owner, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                // An abstract UI graphic field (a placeholder, a target graphic) is filled with a Text.
                if (type.IsAbstract && type.IsAssignableFrom(typeof(UnityEngine.UI.Text))) type = typeof(UnityEngine.UI.Text);
                if (owner == null || type.IsAbstract || type.ContainsGenericParameters || depth >= Limit) return null;
                // A game part held higher up the same tree (a view's link to its scene's controller) is that part, as the scene links it; a blank copy would start a second one.
                if (type.Assembly != typeof(Component).Assembly)
                    for (Transform p = owner.transform; p != null; p = p.m_parent)
                        if (p.gameObject.Own(type) is Component up) return up;
                GameObject child = NewPlaceholderChild(owner, name);
                if (type == typeof(Transform) || type == typeof(RectTransform)) return child.transform;
                return Lifecycle.AddComponent(child, type, true, depth + 1);
            }
            if (IsPlainSerializable(type) && depth < Limit)
            {
                object o;
                try { o = Activator.CreateInstance(type, true); } catch { return null; }
                Fill(o, owner, depth + 1);
                return o;
            }
            return null;
        }

        internal static bool IsPlainSerializable(Type type)
        {
            if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type)) return false;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return false;
            if (type.Namespace == "UnityEngine.Events") return true;
            if (type.Assembly == typeof(object).Assembly) return false;
            return type.IsDefined(typeof(SerializableAttribute), false);
        }

        // --- Instantiate ---
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.m_destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return CloneAsset(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance); // by identity: game components may override GetHashCode
            Lifecycle.Suspended++;
            GameObject root;
            try
            {
                root = CloneTree(srcGo, map);
                root.name = srcGo.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> kv in new List<KeyValuePair<Object, Object>>(map))
                    if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map, 0);
                s_maxDepth = InstanceDepth;
                try { FillPlaceholders(root, 0); } finally { s_maxDepth = 0; }
                if (parent != null) root.transform.SetParent(parent, worldPositionStays);
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
            }
            finally
            {
                Lifecycle.Suspended--;
            }
            Lifecycle.Activate(root);
            return map.TryGetValue(original, out Object result) ? result : root;
        }

        // An instance of a placeholder is a prefab of its own: what the filler's depth limit left empty is filled, counted from the instance's root.
        static void FillPlaceholders(GameObject go, int depth)
        {
            if (depth >= InstanceDepth) return;
            if (go.m_placeholder)
                foreach (Component c in go.m_components.ToArray())
                    if (!(c is Transform) && !c.m_destroyed) Fill(c, go, depth);
            foreach (Transform ch in go.transform.m_children.ToArray()) FillPlaceholders(ch.m_gameObject, depth + 1);
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            if (src.transform is RectTransform) Lifecycle.AddComponent(go, typeof(RectTransform), false, 0);
            go.transform.CopyFrom(src.transform);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_activeSelf = src.m_activeSelf;
            go.m_placeholder = src.m_placeholder;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component copy;
                try { copy = (Component)Activator.CreateInstance(c.GetType(), true); }
                catch (Exception e) { Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); continue; }
                copy.m_gameObject = go;
                go.m_components.Add(copy);
                if (copy is MonoBehaviour mb) Lifecycle.Behaviours.Add(mb);
                map[c] = copy;
            }
            foreach (Transform ch in src.transform.m_children)
            {
                GameObject cc = CloneTree(ch.m_gameObject, map);
                cc.transform.m_parent = go.transform;
                go.transform.m_children.Add(cc.transform);
                cc.MoveToScene(null);
            }
            return go;
        }

        static bool SkipField(FieldInfo f)
        {
            Type d = f.DeclaringType;
            return d == typeof(Object) || d == typeof(Component) || d == typeof(MonoBehaviour) || d == typeof(Transform) || d == typeof(RectTransform) || d == typeof(GameObject);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    // A readonly field is never serialized: the copy keeps what its constructor made (its own list or map).
                    if (f.IsStatic || f.IsLiteral || f.IsInitOnly || SkipField(f)) continue;
                    if (depth > 0 && f.IsNotSerialized) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map, depth));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a && !a.GetType().GetElementType().IsPrimitive)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map, depth), i);
                return copy;
            }
            if (v is Array prim) return prim.Clone();
            Type vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(vt);
                foreach (object e in (IList)v) list.Add(Remap(e, map, depth));
                return list;
            }
            if (depth < 4 && IsPlainSerializable(vt))
            {
                object copy;
                try { copy = Activator.CreateInstance(vt, true); } catch { return v; }
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }

        static Object CloneAsset(Object original)
        {
            Object copy;
            try { copy = (Object)Activator.CreateInstance(original.GetType(), true); }
            catch { copy = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(original.GetType()); }
            CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance), 0);
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
