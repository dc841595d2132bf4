using RenvaNix.Manager.Sound;

namespace RenvaNix.Config
{
	/// <summary>
	/// Cue sheet and cue of the sound effects shared by every screen.
	/// </summary>
	public interface ICommonSeConfig
	{
		SoundPlayData GetSoundPlayData(CommonSeType type);

		SoundPlayData SeLoginBonus { get; }
		SoundPlayData SeGuageAnimation { get; }
		SoundPlayData SeCardMergeAnimation { get; }
		SoundPlayData SeMergeGreatSuccessAnimation { get; }
		SoundPlayData SeLimitBreakAnimation { get; }
		SoundPlayData SeJobMergeAnimation { get; }
		SoundPlayData SeJobLimitBreakAnimation { get; }
		SoundPlayData SeUnlockAnimation { get; }
	}
}
