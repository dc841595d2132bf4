namespace RenvaNix.Manager.Sound
{
	/// <summary>
	/// The kinds of sound, each with its own volume and its own categories
	/// (ISoundCategoryConfig).
	/// </summary>
	public enum SoundType
	{
		Bgm,
		Se,
		Voice,
	}
}
