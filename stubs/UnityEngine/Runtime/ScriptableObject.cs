// Stand-in for Unity's UnityEngine.ScriptableObject: a data asset; CreateInstance makes one with its serialized fields filled blank.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className, false);
                if (t != null) return CreateInstance(t);
            }
            Debug.LogError("Instance of " + className + " couldn't be created because no script with that name was found.");
            return null;
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            SerializedFields.Fill(so, null, 0);
            Lifecycle.Message(so, "Awake");
            Lifecycle.Message(so, "OnEnable");
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }
}
