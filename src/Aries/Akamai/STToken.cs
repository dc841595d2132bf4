/*
 * Holds a token read from text shaped like name=st=1~exp=2~acl=a~hmac=h. Parse fills the fields
 * from that text and ToString rebuilds it, so the token can be stored as a string. IsExpired
 * compares exp with the current Unix time in seconds.
 */
using System;

namespace Aries.Akamai
{
	public class STToken
	{
		public string name;
		public int st;
		public int exp;
		public string acl;
		public string hmac;

		private const char seperator = '~';


		public static STToken Parse(string szToken)
		{
			var newToken = new STToken();
			// The name ends at the first '='. If there is no '=', the defaults are returned, so
			// exp is 0 and IsExpired is true.
			var pos = szToken.IndexOf ('=');
			if(pos < 0)
			{
				return newToken;
			}
				
			newToken.name = szToken.Substring(0, pos);
			var subString = szToken.Substring(pos+1);
			var pairs = subString.Split(seperator);
			foreach (var pair in pairs) {
				var kv = pair.Split ('=');
				// Skips pairs that lack an '=' or whose value holds another one, and unknown keys
				// are ignored too.
				if (kv.Length != 2) {
					continue;
				}
					
				switch (kv[0]) {
				case "st":
					int.TryParse (kv [1], out newToken.st);
					break;
				case "exp":
					int.TryParse (kv [1], out newToken.exp);
					break;
				case "acl":
					newToken.acl = kv [1];
					break;
				case "hmac":
					newToken.hmac = kv [1];
					break;
				}
			}

			return newToken;
		}

		public override string ToString ()
		{
			var s = "st=" + this.st + seperator;
			s += "exp=" + this.exp + seperator;
			s += "acl=" + this.acl + seperator;
			s += "hmac=" + this.hmac;
			s = this.name + "=" + s;
			return s;
		}

		public bool IsExpired()
		{
			return UnixTimeNow() >= this.exp;
		}

		private long UnixTimeNow()
		{
			DateTime utcTime = DateTime.UtcNow;
			var epoch = new DateTime (1970, 1, 1, 0, 0, 0);
			return (long)(utcTime - epoch).TotalSeconds;
		}

	}
}
