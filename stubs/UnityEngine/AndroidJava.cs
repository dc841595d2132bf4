// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable, AndroidJNI, AndroidJNIHelper, jvalue): there is no Java VM, so calls do nothing and return defaults; an object-typed result is an inert object, and the activity's files and cache folders are the engine stand-in's persistent and cache folders.
using System;

namespace UnityEngine
{
    /// <summary>
    /// In this stub, jvalue holds only the object field l, unlike Unity's union of every Java value
    /// type. CreateJNIArgArray returns one zeroed slot per argument and converts none of them.
    /// </summary>
    public delegate void AndroidJavaRunnable();

    public struct jvalue
    {
        public IntPtr l;
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
        protected AndroidJavaObject() { }

        internal string ClassName { get; set; }

        public void Call(string methodName, params object[] args) { }
        internal string FilePath { get; set; }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(methodName); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(methodName); }
        public FieldType Get<FieldType>(string fieldName) { return Result<FieldType>(fieldName); }
        public void Set<FieldType>(string fieldName, FieldType val) { }
        public FieldType GetStatic<FieldType>(string fieldName) { return Result<FieldType>(fieldName); }

        private T Result<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                var obj = new AndroidJavaObject(name);
                if (name == "getFilesDir") obj.FilePath = Application.persistentDataPath;
                else if (name == "getCacheDir") obj.FilePath = Application.temporaryCachePath;
                return (T)(object)obj;
            }
            // Only getCanonicalPath, getAbsolutePath and getPath on an object from getFilesDir or
            // getCacheDir give text; every other string call gives null.
            if (typeof(T) == typeof(string) && FilePath != null && (name == "getCanonicalPath" || name == "getAbsolutePath" || name == "getPath"))
                return (T)(object)FilePath;
            return default(T);
        }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { }

        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { ClassName = className; }
    }

    public static class AndroidJNI
    {
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return IntPtr.Zero; }
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) { return IntPtr.Zero; }
        public static jvalue[] CreateJNIArgArray(object[] args) { return new jvalue[args != null ? args.Length : 0]; }
    }
}
