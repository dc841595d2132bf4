using System;
using System.Text;

namespace RenvaNix.Util
{
	/// <summary>
	/// Helpers for strings.
	/// </summary>
	public static class StringUtil
	{
		/// <summary>
		/// "QuestUserAct" becomes "quest_user_act".
		/// </summary>
		public static string ToSnake(string name)
		{
			if (string.IsNullOrEmpty(name)) return name;
			var sb = new StringBuilder(name.Length + 8);
			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (char.IsUpper(c))
				{
					if (i > 0 && name[i - 1] != '_') sb.Append('_');
					sb.Append(char.ToLowerInvariant(c));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Builds a query string from name, value pairs: ("a", 1, "b", "x y") gives "a=1&amp;b=x%20y".
		/// </summary>
		public static string GetUrlParam(params object[] keyValues)
		{
			var sb = new StringBuilder();
			for (int i = 0; i + 1 < keyValues.Length; i += 2)
			{
				if (sb.Length > 0) sb.Append('&');
				sb.Append(Uri.EscapeDataString(Convert.ToString(keyValues[i])));
				sb.Append('=');
				sb.Append(Uri.EscapeDataString(Convert.ToString(keyValues[i + 1]) ?? string.Empty));
			}
			return sb.ToString();
		}
	}
}
