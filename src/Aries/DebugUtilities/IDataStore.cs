/*
 * Defines a key-value store that holds raw object entries and typed models. Model calls can name
 * an explicit key, or use the keyless overloads, which leave the choice of key to the
 * implementation. GetDB returns the whole store as a Hashtable.
 */
using System.Collections;

namespace Aries.DebugUtilities
{
    /// <summary>
    /// データストアインターフェースです
    /// </summary>
    public interface IDataStore
    {
        void Set(object key, object value);
        object Get(object key);
        void Delete(object key);
        bool HasKey(object key);
        T GetModel<T>();
        T GetModel<T>(object key);
        void SetModel<T>(T value);
        void SetModel<T>(object key, T value);
        void DeleteModel<T>();
        void Clear();
        int Count();
        Hashtable GetDB();
    }
}
