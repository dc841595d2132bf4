using System;

namespace RenvaNix.Config
{
	/// <summary>
	/// Where local copies of downloaded data (the local databases, cached files) are kept.
	/// </summary>
	public interface IAppResourceConfig
	{
		string GetLocalDBFileCachePath(Type t);
		string GetLocalCacheUrl(int category, string filePath);
		string GetLocalCachePath(int category, string filePath);
	}
}
