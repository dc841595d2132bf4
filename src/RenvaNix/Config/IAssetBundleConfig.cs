namespace RenvaNix.Config
{
	/// <summary>
	/// The remote folder of the asset bundles; "{0}" stands for the version folder.
	/// </summary>
	public interface IAssetBundleConfig
	{
		string RemoteUrl { get; }
	}
}
