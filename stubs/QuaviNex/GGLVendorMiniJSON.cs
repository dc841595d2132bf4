// Stand-in for the payment SDK's bundled JSON helper GGLVendor.MiniJSON: JSON text to and from Hashtable, ArrayList, double, string, bool and null.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace GGLVendor
{
    public class MiniJSON
    {
        /// <summary>Parses JSON text; null when the text is null or not valid JSON.</summary>
        public static object JsonDecode(string json)
        {
            if (json == null)
            {
                return null;
            }
            int index = 0;
            bool success = true;
            object value = ParseValue(json, ref index, ref success);
            SkipWhite(json, ref index);
            if (!success || index != json.Length)
            {
                return null;
            }
            return value;
        }

        /// <summary>Writes a Hashtable/IDictionary, IList, string, number, bool or null as JSON text.</summary>
        public static string JsonEncode(object json)
        {
            var builder = new StringBuilder();
            return WriteValue(json, builder) ? builder.ToString() : null;
        }

        static void SkipWhite(string json, ref int index)
        {
            while (index < json.Length && char.IsWhiteSpace(json[index]))
            {
                index++;
            }
        }

        static object ParseValue(string json, ref int index, ref bool success)
        {
            SkipWhite(json, ref index);
            if (index >= json.Length)
            {
                success = false;
                return null;
            }
            char c = json[index];
            if (c == '{') return ParseObject(json, ref index, ref success);
            if (c == '[') return ParseArray(json, ref index, ref success);
            if (c == '"') return ParseString(json, ref index, ref success);
            if (c == '-' || char.IsDigit(c)) return ParseNumber(json, ref index, ref success);
            if (string.CompareOrdinal(json, index, "true", 0, 4) == 0) { index += 4; return true; }
            if (string.CompareOrdinal(json, index, "false", 0, 5) == 0) { index += 5; return false; }
            if (string.CompareOrdinal(json, index, "null", 0, 4) == 0) { index += 4; return null; }
            success = false;
            return null;
        }

        static Hashtable ParseObject(string json, ref int index, ref bool success)
        {
            var table = new Hashtable();
            index++;
            SkipWhite(json, ref index);
            if (index < json.Length && json[index] == '}')
            {
                index++;
                return table;
            }
            while (success)
            {
                SkipWhite(json, ref index);
                if (index >= json.Length || json[index] != '"')
                {
                    success = false;
                    return null;
                }
                string key = ParseString(json, ref index, ref success);
                SkipWhite(json, ref index);
                if (!success || index >= json.Length || json[index] != ':')
                {
                    success = false;
                    return null;
                }
                index++;
                object value = ParseValue(json, ref index, ref success);
                if (!success)
                {
                    return null;
                }
                table[key] = value;
                SkipWhite(json, ref index);
                if (index < json.Length && json[index] == ',')
                {
                    index++;
                    continue;
                }
                if (index < json.Length && json[index] == '}')
                {
                    index++;
                    return table;
                }
                success = false;
            }
            return null;
        }

        static ArrayList ParseArray(string json, ref int index, ref bool success)
        {
            var list = new ArrayList();
            index++;
            SkipWhite(json, ref index);
            if (index < json.Length && json[index] == ']')
            {
                index++;
                return list;
            }
            while (success)
            {
                object value = ParseValue(json, ref index, ref success);
                if (!success)
                {
                    return null;
                }
                list.Add(value);
                SkipWhite(json, ref index);
                if (index < json.Length && json[index] == ',')
                {
                    index++;
                    continue;
                }
                if (index < json.Length && json[index] == ']')
                {
                    index++;
                    return list;
                }
                success = false;
            }
            return null;
        }

        static string ParseString(string json, ref int index, ref bool success)
        {
            var builder = new StringBuilder();
            index++;
            while (index < json.Length)
            {
                char c = json[index++];
                if (c == '"')
                {
                    return builder.ToString();
                }
                if (c != '\\')
                {
                    builder.Append(c);
                    continue;
                }
                if (index >= json.Length)
                {
                    break;
                }
                c = json[index++];
                switch (c)
                {
                    case 'b': builder.Append('\b'); break;
                    case 'f': builder.Append('\f'); break;
                    case 'n': builder.Append('\n'); break;
                    case 'r': builder.Append('\r'); break;
                    case 't': builder.Append('\t'); break;
                    case 'u':
                        if (index + 4 > json.Length)
                        {
                            success = false;
                            return null;
                        }
                        builder.Append((char)int.Parse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        index += 4;
                        break;
                    default: builder.Append(c); break;
                }
            }
            success = false;
            return null;
        }

        static object ParseNumber(string json, ref int index, ref bool success)
        {
            int start = index;
            while (index < json.Length && "0123456789+-.eE".IndexOf(json[index]) >= 0)
            {
                index++;
            }
            double number;
            if (!double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                success = false;
                return null;
            }
            return number;
        }

        static bool WriteValue(object value, StringBuilder builder)
        {
            if (value == null)
            {
                builder.Append("null");
            }
            else if (value is string)
            {
                WriteString((string)value, builder);
            }
            else if (value is bool)
            {
                builder.Append((bool)value ? "true" : "false");
            }
            else if (value is IDictionary)
            {
                var dict = (IDictionary)value;
                builder.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dict)
                {
                    if (!first) builder.Append(',');
                    WriteString(entry.Key.ToString(), builder);
                    builder.Append(':');
                    if (!WriteValue(entry.Value, builder)) return false;
                    first = false;
                }
                builder.Append('}');
            }
            else if (value is IList)
            {
                builder.Append('[');
                bool first = true;
                foreach (object item in (IList)value)
                {
                    if (!first) builder.Append(',');
                    if (!WriteValue(item, builder)) return false;
                    first = false;
                }
                builder.Append(']');
            }
            else if (value is char)
            {
                WriteString(value.ToString(), builder);
            }
            else if (value is IConvertible)
            {
                builder.Append(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
            }
            else
            {
                return false;
            }
            return true;
        }

        static void WriteString(string s, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
