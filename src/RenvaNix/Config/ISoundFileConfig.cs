namespace RenvaNix.Config
{
	/// <summary>
	/// Naming of the sound files: cue sheets whose name starts with cvFilePrefix are voices.
	/// </summary>
	public interface ISoundFileConfig
	{
		string cvFilePrefix { get; }
	}
}
