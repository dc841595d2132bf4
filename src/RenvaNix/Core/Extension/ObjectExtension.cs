using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace RenvaNix.Core.Extension
{
	/// <summary>
	/// General extension methods: colored log text, a dump of an object's values, and loops over
	/// sequences.
	/// </summary>
	public static class ObjectExtension
	{
		/// <summary>
		/// Wraps the text in a rich-text color tag: "abc".WithColor("red") gives
		/// "&lt;color=red&gt;abc&lt;/color&gt;".
		/// </summary>
		public static string WithColor(this string text, string color)
		{
			return string.Format("<color={0}>{1}</color>", color, text);
		}

		/// <summary>
		/// The type name and the public fields and properties with their values, one per line;
		/// arrays and lists are dumped element by element.
		/// </summary>
		public static string Dump(this object obj)
		{
			var sb = new StringBuilder();
			dump(obj, sb, 0);
			return sb.ToString();
		}

		private static void dump(object obj, StringBuilder sb, int depth)
		{
			if (obj == null)
			{
				sb.Append("null");
				return;
			}
			var type = obj.GetType();
			if (type.IsPrimitive || type.IsEnum || obj is string || obj is decimal || obj is DateTime || depth > 4)
			{
				sb.Append(obj);
				return;
			}
			string indent = new string(' ', (depth + 1) * 2);
			var enumerable = obj as System.Collections.IEnumerable;
			if (enumerable != null)
			{
				sb.Append("[");
				foreach (var elem in enumerable)
				{
					sb.Append("\n").Append(indent);
					dump(elem, sb, depth + 1);
				}
				sb.Append("]");
				return;
			}
			sb.Append(type.Name).Append(" {");
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				sb.Append("\n").Append(indent).Append(field.Name).Append(" = ");
				dump(field.GetValue(obj), sb, depth + 1);
			}
			foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanRead || property.GetIndexParameters().Length > 0) continue;
				sb.Append("\n").Append(indent).Append(property.Name).Append(" = ");
				object value;
				try
				{
					value = property.GetValue(obj, null);
				}
				catch (Exception ex)
				{
					value = ex.GetType().Name;
				}
				dump(value, sb, depth + 1);
			}
			sb.Append("}");
		}

		/// <summary>
		/// Calls action with each element and its index.
		/// </summary>
		public static void For<T>(this IEnumerable<T> source, Action<T, int> action)
		{
			int index = 0;
			foreach (var elem in source)
			{
				action(elem, index++);
			}
		}

		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (var elem in source)
			{
				action(elem);
			}
		}

		/// <summary>
		/// Calls func with each element and its index at once, stopping after the first call that
		/// returns true; the coroutine returned yields what the other calls returned.
		/// </summary>
		public static System.Collections.IEnumerator For<T>(this IEnumerable<T> source, Func<T, int, object> func)
		{
			var results = new List<object>();
			int index = 0;
			foreach (var elem in source)
			{
				var result = func(elem, index++);
				if (result is bool && (bool)result) break;
				if (!(result is bool)) results.Add(result);
			}
			return results.GetEnumerator();
		}

		public static System.Collections.IEnumerator ForEach<T>(this IEnumerable<T> source, Func<T, object> func)
		{
			return source.For((elem, index) => func(elem));
		}

		/// <summary>
		/// A coroutine that calls action with each element and its index in turn, and after each
		/// waits for what action returns (a WaitForSeconds, null for one frame, ...).
		/// </summary>
		public static System.Collections.IEnumerator ForWaitForSeconds<T>(this IEnumerable<T> source, Func<T, int, object> action)
		{
			int index = 0;
			foreach (var elem in source)
			{
				yield return action(elem, index++);
			}
		}

		/// <summary>
		/// One element picked at random (default for an empty sequence).
		/// </summary>
		public static T Random<T>(this IEnumerable<T> source)
		{
			var list = source as IList<T> ?? source.ToList();
			if (list.Count == 0) return default(T);
			return list[UnityEngine.Random.Range(0, list.Count)];
		}
	}
}
