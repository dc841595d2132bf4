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

		/// <summary>
		/// The object being made by Instance, so that Awake reading Instance finds the new
		/// component instead of making another one.
		/// </summary>
		private static GameObject creatingObject;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					if (creatingObject != null)
					{
						return creatingObject.GetComponent<T>();
					}
					instance = (T)FindObjectOfType(typeof(T));
					if (instance == null)
					{
						var go = new GameObject(typeof(T).Name);
						DontDestroyOnLoad(go);
						creatingObject = go;
						try
						{
							instance = go.AddComponent<T>();
							madeOnDemand = instance;
						}
						finally
						{
							creatingObject = null;
						}
					}
				}
				return instance;
			}
		}

		/// <summary>The instance Instance made because none was in the scene; one placed in a scene takes over from it.</summary>
		private static T madeOnDemand;

		protected virtual void Awake()
		{
			if (instance == null || instance == madeOnDemand && instance != this && gameObject != creatingObject)
			{
				if (instance != null) Destroy(instance.gameObject);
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
