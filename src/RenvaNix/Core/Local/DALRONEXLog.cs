namespace RenvaNix.Core.Local
{
	/// <summary>
	/// Logging switches of the local data layer.
	/// </summary>
	public static class DALRONEXLog
	{
		/// <summary>
		/// True in development builds, where the local data layer logs its warnings.
		/// </summary>
		public static bool isDebugBuild()
		{
			return UnityEngine.Debug.isDebugBuild;
		}
	}
}
