using System.Collections.Generic;

namespace Aries.AriesUniWebView
{
	/// <summary>
	/// UniWebView with the view's rect given as a UWV.Size (scaleMode BySize) and with cookies set
	/// for the pages it loads.
	/// </summary>
	public class UniWebViewEx : UniWebView
	{
		public UWV.ScaleMode scaleMode = UWV.ScaleMode.None;

		/// <summary>The view's size when scaleMode is BySize; null is full screen.</summary>
		public UWV.Size size;

		private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();

		/// <summary>
		/// Sets the cookie "name=value" for the domain and path (expires null: a session cookie).
		/// </summary>
		public void SetCookieProperty(string name, string value, string domain, string path, string expires)
		{
			string cookie = name + "=" + value + "; domain=" + domain + "; path=" + path;
			if (!string.IsNullOrEmpty(expires))
			{
				cookie += "; expires=" + expires;
			}
			cookies[domain + path + "\n" + name] = cookie;
		}
	}
}
