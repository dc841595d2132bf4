using UnityEngine;

namespace Aries.Common
{
	/// <summary>
	/// Application values read from the engine (so that they can be read off the main thread
	/// once taken).
	/// </summary>
	public static class UnityApplicationVariables
	{
		private static string persistentDataPathValue;

		public static string persistentDataPath
		{
			get
			{
				if (persistentDataPathValue == null)
				{
					persistentDataPathValue = Application.persistentDataPath;
				}
				return persistentDataPathValue;
			}
		}
	}
}
