/*
 * Copies a Hashtable's entries into a Boomlagoon JSONObject, keeping only string, double and bool
 * values.
 */
using Boomlagoon.JSON;
using System.Collections;

namespace RenvaNix.Util {
    public class BoomlagoonJsonUtil {
        /// <summary>
        /// HashtableをJSONObjectへ変換する
        /// </summary>
        public static JSONObject ConvertHashtableToJsonObject(Hashtable dic) {
            JSONObject jsonObject = new JSONObject();
            // Each key is cast to string, so a non-string key throws. Values of any other type,
            // such as int or null, are dropped.
            foreach (string key in dic.Keys) {
                object value = dic[key];
                if (value is string) {
                    jsonObject.Add(key, new JSONValue(value as string));
                } else if (value is double) {
                    jsonObject.Add(key, new JSONValue((double)value));
                } else if (value is bool) {
                    jsonObject.Add(key, new JSONValue((bool)value));
                }
            }
            return jsonObject;
        }
    }
}
