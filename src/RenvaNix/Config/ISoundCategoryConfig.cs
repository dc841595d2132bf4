namespace RenvaNix.Config
{
	/// <summary>
	/// The sound categories that belong to BGM, SE and voice.
	/// </summary>
	public interface ISoundCategoryConfig
	{
		int[] bgmCategory { get; }
		int[] seCategory { get; }
		int[] voiceCategory { get; }
	}
}
