// Stand-in for Unity's UnityEngine.JsonUtility: public fields to and from JSON.
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// Unlike Unity, this also writes public properties and skips private fields marked
        /// SerializeField.
        /// </summary>
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonSerializer.Deserialize<T>(json, Options);
        }

        public static string ToJson(object obj)
        {
            return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), Options);
        }
    }
}
