/*
 * Holds the header fields and error list decoded from a response. HasError treats a null or empty
 * errors array as no error.
 */
using System;
using System.Text;

namespace Aries.Http
{
	/// <summary>The response container of AG communication</summary>
	[Serializable]
	public class TelvonexResContainer
	{
		// Problem headers
		public string requestid;
		public string downloadUrl;
		public string ctag;
		public int status;

		// Warnings and errors
		public TelvonexResError[] errors;

		public TelvonexResContainer()
		{
		}

		public bool HasError()
		{
			return (errors != null && 0 < errors.Length);
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			if (!string.IsNullOrEmpty(ctag))
			{
				sb.AppendFormat("ctag = \"{0}\"", ctag);
			}
			if (HasError())
			{
				foreach (var err in errors)
				{
					// The ctag and each error go on separate lines, with no leading newline when
					// ctag is empty.
					if (0 < sb.Length) sb.Append("\n");
					sb.AppendFormat("[error] {0}", err);
				}
			}
			return sb.ToString();
		}
	}
}
