// Stand-in for BestHTTP's socket.io JSON encoder: event arguments to and from JSON text (strings, numbers as double, bools, null, Dictionary<string, object>, List<object>).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace BestHTTP.SocketIO
{
	internal static class JsonText
	{
		static readonly JsonSerializerOptions StringOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static object Decode(string json)
		{
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}
			// Malformed text makes JsonDocument.Parse throw a JsonException here, where BestHTTP's
			// Json.Decode gives null.
			using (var doc = JsonDocument.Parse(json))
			{
				return From(doc.RootElement);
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
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}

		public static string Encode(object value)
		{
			var sb = new StringBuilder();
			Write(sb, value);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object value)
		{
			if (value == null)
			{
				sb.Append("null");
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
			else if (value is int || value is long || value is short || value is sbyte || value is uint || value is ushort || value is byte)
			{
				sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
			}
			else if (value is ulong || value is float || value is double || value is decimal)
			{
				sb.Append(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
			}
			else
			{
				sb.Append(JsonSerializer.Serialize(value.ToString(), StringOptions));
			}
		}
	}
}
