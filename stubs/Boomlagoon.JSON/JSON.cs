// Stand-in for the Boomlagoon JSON library (Boomlagoon.JSON): JSON objects, arrays and values, parsed with System.Text.Json and written back by ToString.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public enum JSONValueType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
		Null
	}

	public class JSONValue
	{
		internal static readonly JsonSerializerOptions StringOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public JSONValueType Type { get; private set; }
		public string Str { get; set; }
		public double Number { get; set; }
		public JSONObject Obj { get; set; }
		public JSONArray Array { get; set; }
		public bool Boolean { get; set; }

		public JSONValue(JSONValueType type)
		{
			Type = type;
		}

		public JSONValue(string str)
		{
			Type = JSONValueType.String;
			Str = str;
		}

		public JSONValue(double number)
		{
			Type = JSONValueType.Number;
			Number = number;
		}

		public JSONValue(JSONObject obj)
		{
			Type = obj == null ? JSONValueType.Null : JSONValueType.Object;
			Obj = obj;
		}

		public JSONValue(JSONArray array)
		{
			Type = JSONValueType.Array;
			Array = array;
		}

		public JSONValue(bool boolean)
		{
			Type = JSONValueType.Boolean;
			Boolean = boolean;
		}

		internal static JSONValue From(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object: return new JSONValue(JSONObject.From(e));
			case JsonValueKind.Array:
				var arr = new JSONArray();
				foreach (var item in e.EnumerateArray())
				{
					arr.Add(From(item));
				}
				return new JSONValue(arr);
			case JsonValueKind.String: return new JSONValue(e.GetString());
			case JsonValueKind.Number: return new JSONValue(e.GetDouble());
			case JsonValueKind.True: return new JSONValue(true);
			case JsonValueKind.False: return new JSONValue(false);
			default: return new JSONValue(JSONValueType.Null);
			}
		}

		public override string ToString()
		{
			switch (Type)
			{
			case JSONValueType.Object: return Obj.ToString();
			case JSONValueType.Array: return Array.ToString();
			case JSONValueType.Boolean: return Boolean ? "true" : "false";
			case JSONValueType.Number: return Number.ToString(CultureInfo.InvariantCulture);
			case JSONValueType.String: return JsonSerializer.Serialize(Str, StringOptions);
			default: return "null";
			}
		}
	}

	public class JSONArray : IEnumerable<JSONValue>
	{
		readonly List<JSONValue> values = new List<JSONValue>();

		public void Add(JSONValue value)
		{
			values.Add(value);
		}

		public JSONValue this[int index]
		{
			get { return values[index]; }
			set { values[index] = value; }
		}

		public int Length
		{
			get { return values.Count; }
		}

		public IEnumerator<JSONValue> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return values.GetEnumerator();
		}

		public override string ToString()
		{
			var sb = new StringBuilder("[");
			for (int i = 0; i < values.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(',');
				}
				sb.Append(values[i] == null ? "null" : values[i].ToString());
			}
			return sb.Append(']').ToString();
		}
	}

	/// <summary>
	/// Getters answer null (false, NaN for a number) for a key that is missing or of another type.
	/// </summary>
	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();
		readonly List<string> order = new List<string>();

		public void Add(string key, JSONValue value)
		{
			if (!values.ContainsKey(key))
			{
				order.Add(key);
			}
			values[key] = value;
		}

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public JSONValue GetValue(string key)
		{
			JSONValue v;
			values.TryGetValue(key, out v);
			return v;
		}

		public JSONValue this[string key]
		{
			get { return GetValue(key); }
			set { Add(key, value); }
		}

		/// <summary>
		/// A missing key gives null here, while Boomlagoon's GetString logs an error and gives an
		/// empty string. A value of another type also gives null here, where Boomlagoon returns
		/// that value's Str.
		/// </summary>
		public string GetString(string key)
		{
			var v = GetValue(key);
			return v != null && v.Type == JSONValueType.String ? v.Str : null;
		}

		/// <summary>
		/// A value of another type gives NaN here, where Boomlagoon returns that value's Number
		/// field, which is 0 for a value built as a string. Both give NaN for a missing key, and
		/// Boomlagoon also logs an error.
		/// </summary>
		public double GetNumber(string key)
		{
			var v = GetValue(key);
			return v != null && v.Type == JSONValueType.Number ? v.Number : double.NaN;
		}

		public bool GetBoolean(string key)
		{
			var v = GetValue(key);
			return v != null && v.Type == JSONValueType.Boolean && v.Boolean;
		}

		public JSONObject GetObject(string key)
		{
			var v = GetValue(key);
			return v != null && v.Type == JSONValueType.Object ? v.Obj : null;
		}

		public JSONArray GetArray(string key)
		{
			var v = GetValue(key);
			return v != null && v.Type == JSONValueType.Array ? v.Array : null;
		}

		/// <summary>Parses a JSON object; null when the text is not one.</summary>
		public static JSONObject Parse(string jsonString)
		{
			if (string.IsNullOrEmpty(jsonString))
			{
				return null;
			}
			try
			{
				using (var doc = JsonDocument.Parse(jsonString))
				{
					return doc.RootElement.ValueKind == JsonValueKind.Object ? From(doc.RootElement) : null;
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		internal static JSONObject From(JsonElement e)
		{
			var obj = new JSONObject();
			foreach (var p in e.EnumerateObject())
			{
				obj.Add(p.Name, JSONValue.From(p.Value));
			}
			return obj;
		}

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
		{
			foreach (var key in order)
			{
				yield return new KeyValuePair<string, JSONValue>(key, values[key]);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			var sb = new StringBuilder("{");
			bool first = true;
			foreach (var key in order)
			{
				if (!first)
				{
					sb.Append(',');
				}
				first = false;
				sb.Append(JsonSerializer.Serialize(key, JSONValue.StringOptions)).Append(':');
				sb.Append(values[key] == null ? "null" : values[key].ToString());
			}
			return sb.Append('}').ToString();
		}
	}
}
