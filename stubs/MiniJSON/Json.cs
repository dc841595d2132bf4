// Stand-in for the MiniJSON class AGMiniJSON.Json: JSON text to and from Dictionary<string, object>, List<object>, long, double, string, bool and null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace AGMiniJSON
{
	public static class Json
	{
		static readonly JsonSerializerOptions StringOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		/// <summary>Parses JSON text; null when the text is null or not valid JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (var doc = JsonDocument.Parse(json))
				{
					return From(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object From(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				var dic = new Dictionary<string, object>();
				foreach (var p in e.EnumerateObject())
				{
					dic[p.Name] = From(p.Value);
				}
				return dic;
			case JsonValueKind.Array:
				var list = new List<object>();
				foreach (var item in e.EnumerateArray())
				{
					list.Add(From(item));
				}
				return list;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number:
				long l;
				if (e.TryGetInt64(out l))
				{
					return l;
				}
				return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}

		/// <summary>Writes dictionaries, lists, strings, numbers, bools and null as JSON text.</summary>
		public static string Serialize(object obj)
		{
			var sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object value)
		{
			if (value == null)
			{
				sb.Append("null");
			}
			else if (value is string || value is char)
			{
				sb.Append(JsonSerializer.Serialize(value.ToString(), StringOptions));
			}
			else if (value is bool)
			{
				sb.Append((bool)value ? "true" : "false");
			}
			else if (value is IDictionary)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry e in (IDictionary)value)
				{
					if (!first)
					{
						sb.Append(',');
					}
					first = false;
					sb.Append(JsonSerializer.Serialize(e.Key.ToString(), StringOptions)).Append(':');
					Write(sb, e.Value);
				}
				sb.Append('}');
			}
			else if (value is IList)
			{
				sb.Append('[');
				bool first = true;
				foreach (var item in (IList)value)
				{
					if (!first)
					{
						sb.Append(',');
					}
					first = false;
					Write(sb, item);
				}
				sb.Append(']');
			}
			else if (value is float)
			{
				sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
			}
			else if (value is double || value is decimal)
			{
				sb.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
			}
			else if (value is int || value is uint || value is long || value is ulong || value is short || value is ushort || value is byte || value is sbyte || value is Enum)
			{
				// Enums come out as numbers here, where MiniJSON writes an enum's name as a
				// string; a ulong above long.MaxValue makes Convert.ToInt64 throw here, where
				// MiniJSON writes it as it is.
				sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
			}
			else
			{
				sb.Append(JsonSerializer.Serialize(value.ToString(), StringOptions));
			}
		}
	}
}
