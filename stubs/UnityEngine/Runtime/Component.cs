// Stand-in for Unity's UnityEngine.Component: the part of a GameObject; forwards name, tag, transform and the GetComponent family to its GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject == null ? null : m_gameObject.transform; } }

        public override string name
        {
            get { return m_gameObject == null ? base.name : m_gameObject.name; }
            set { if (m_gameObject == null) base.name = value; else m_gameObject.name = value; }
        }

        public string tag
        {
            get { return m_gameObject.tag; }
            set { m_gameObject.tag = value; }
        }

        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return m_gameObject.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public void GetComponents<T>(List<T> results) { m_gameObject.GetComponents(results); }
        public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type t) { return m_gameObject.GetComponentInChildren(t); }
        public Component GetComponentInChildren(Type t, bool includeInactive) { return m_gameObject.GetComponentInChildren(t, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) { m_gameObject.GetComponentsInChildren(results); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_gameObject.GetComponentsInChildren(includeInactive, result); }
        public Component[] GetComponentsInChildren(Type t) { return m_gameObject.GetComponentsInChildren(t); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return m_gameObject.GetComponentsInChildren(t, includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public T GetComponentInParent<T>(bool includeInactive) { return m_gameObject.GetComponentInParent<T>(includeInactive); }
        public Component GetComponentInParent(Type t) { return m_gameObject.GetComponentInParent(t); }
        public T[] GetComponentsInParent<T>() { return m_gameObject.GetComponentsInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return m_gameObject.GetComponentsInParent<T>(includeInactive); }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) { m_gameObject.GetComponentsInParent(includeInactive, results); }
        public Component[] GetComponentsInParent(Type t) { return m_gameObject.GetComponentsInParent(t); }
        public Component[] GetComponentsInParent(Type t, bool includeInactive) { return m_gameObject.GetComponentsInParent(t, includeInactive); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { m_gameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { m_gameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_gameObject.BroadcastMessage(methodName, parameter, options); }
        public void SendMessageUpwards(string methodName) { m_gameObject.SendMessageUpwards(methodName); }
        public void SendMessageUpwards(string methodName, object value) { m_gameObject.SendMessageUpwards(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                Lifecycle.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
    }
}
