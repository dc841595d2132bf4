namespace Aries.Common
{
	/// <summary>
	/// A plain (non-MonoBehaviour) singleton: the instance of T is created on first use and kept for
	/// the life of the process.
	/// </summary>
	public class AriesSingleton<T> where T : new()
	{
		private static readonly object syncRoot = new object();
		private static T instance;
		private static bool created;

		public static T Instance
		{
			get { return GetInstance(); }
		}

		public static T GetInstance()
		{
			if (!created)
			{
				lock (syncRoot)
				{
					if (!created)
					{
						instance = new T();
						created = true;
					}
				}
			}
			return instance;
		}
	}
}
