using LitJson;

namespace Aries.Reflector
{
    /// <summary>
    /// Reads a string from a reflector message's JSON value.
    /// </summary>
    public static class JsonDataExtension
    {
        public static string GetString(this JsonData json)
        {
            return ((IJsonWrapper)json).GetString();
        }
    }
}
