using UnityEngine;

namespace RenvaNix.Core.Common
{
	/// <summary>
	/// A component of which one instance is used: Instance is the one in the scene if there is
	/// one, else a new object holding a new T is made and kept across scene loads.
	/// </summary>
	public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = (T)FindObjectOfType(typeof(T));
					if (instance == null)
					{
						// Made inactive so that Awake, which may read Instance, runs only once
						// instance is set.
						var go = new GameObject(typeof(T).Name);
						go.SetActive(false);
						instance = go.AddComponent<T>();
						DontDestroyOnLoad(go);
						go.SetActive(true);
					}
				}
				return instance;
			}
		}

		protected virtual void Awake()
		{
			if (instance == null)
			{
				instance = this as T;
			}
		}

		protected virtual void OnDestroy()
		{
			if (instance == this)
			{
				instance = null;
			}
		}
	}
}
