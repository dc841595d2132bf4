using UnityEngine;

namespace RenvaNix.Util
{
	/// <summary>
	/// Which platform the app runs on.
	/// </summary>
	public static class PlatformUtil
	{
		public static bool IsEditor()
		{
			return Application.isEditor;
		}

		public static bool IsAndroid()
		{
			return Application.platform == RuntimePlatform.Android;
		}

		public static bool IsIPhonePlayer()
		{
			return Application.platform == RuntimePlatform.IPhonePlayer;
		}
	}
}
