using UnityEngine;

namespace Aries.Common
{
	/// <summary>
	/// The persistent root object ("AriesRoot") under which framework objects that live for the
	/// whole run are placed; made on first use and kept across scene loads.
	/// </summary>
	public class AriesRootObject : MonoBehaviour
	{
		private static AriesRootObject instance;

		public static AriesRootObject Instance()
		{
			if (instance == null)
			{
				var go = new GameObject("AriesRoot");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<AriesRootObject>();
			}
			return instance;
		}
	}
}
