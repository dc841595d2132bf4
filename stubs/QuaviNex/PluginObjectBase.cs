// Stand-in for the payment SDK's base of its result objects (QuaviNex.PluginObjectBase): holds the decoded JSON reply and reads values from it.
using System;
using System.Collections;
using System.Globalization;
using GGLVendor;

namespace QuaviNex
{
    public class PluginObjectBase
    {
        protected Hashtable mJsonData;

        public PluginObjectBase()
        {
        }

        public PluginObjectBase(string json)
        {
            mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
        }

        /// <summary>The reply as JSON text; "{}" when nothing was decoded.</summary>
        public string toJsonString()
        {
            return MiniJSON.JsonEncode(mJsonData ?? new Hashtable());
        }

        /// <summary>A number written as text; 0 when null or not a number.</summary>
        protected int convertToInt(string value)
        {
            int result;
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            double d;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return (int)d;
            }
            return 0;
        }

        protected object opt(string key)
        {
            if (mJsonData == null || key == null || !mJsonData.ContainsKey(key))
            {
                return null;
            }
            return mJsonData[key];
        }

        protected int optInt(string key, int defaultValue)
        {
            object value = opt(key);
            if (value == null)
            {
                return defaultValue;
            }
            if (value is string)
            {
                int result;
                return int.TryParse((string)value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
            }
            if (value is IConvertible && !(value is bool))
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            return defaultValue;
        }

        protected double optDouble(string key, double defaultValue)
        {
            object value = opt(key);
            if (value == null)
            {
                return defaultValue;
            }
            if (value is string)
            {
                double result;
                return double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
            }
            if (value is IConvertible && !(value is bool))
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return defaultValue;
        }

        protected bool optBool(string key, bool defaultValue)
        {
            object value = opt(key);
            if (value is bool)
            {
                return (bool)value;
            }
            if (value is string)
            {
                bool result;
                if (bool.TryParse((string)value, out result)) return result;
                return (string)value == "1";
            }
            if (value is IConvertible)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            }
            return defaultValue;
        }

        protected string optString(string key, string defaultValue)
        {
            object value = opt(key);
            if (value == null)
            {
                return defaultValue;
            }
            if (value is double)
            {
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }
    }
}
