using UnityEngine;

namespace Aries.SNS
{
	/// <summary>
	/// Sharing a message through the phone's social apps (LINE, Twitter, Facebook). Those apps are
	/// not on this host: each request is written to the log and goes nowhere.
	/// </summary>
	public static class AriesSNS
	{
		public static void SendLineMessage(string message)
		{
			Debug.Log("[AriesSNS] LINE: " + message);
		}

		public static void SendTwitterMessage(string message)
		{
			Debug.Log("[AriesSNS] Twitter: " + message);
		}

		public static void ShareToFacebook(string url, string shareMessage, string href)
		{
			Debug.Log("[AriesSNS] Facebook: " + shareMessage + " " + url + " " + href);
		}
	}
}
