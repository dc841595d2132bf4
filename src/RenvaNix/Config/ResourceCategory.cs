namespace RenvaNix.Config
{
	/// <summary>
	/// Kinds of locally cached resources; the value is part of the cache file's key
	/// (IAppResourceConfig.GetLocalCachePath).
	/// </summary>
	public enum ResourceCategory
	{
		GameData = 1,
	}
}
