namespace RenvaNix.Config
{
	/// <summary>
	/// The remote folder of the resource files and the sound files that are loaded at start.
	/// </summary>
	public interface IResourceFileConfig
	{
		string remoteUrl { get; }
		string acfFileName { get; }
		string[] criwareFiles { get; }
	}
}
