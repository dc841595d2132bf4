/*
 * Names the shared sound effects by kind; the enum itself holds no playback data.
 */
namespace RenvaNix.Config
{
	/// <summary>
	/// The common sound effects, played through ICommonSeConfig.GetSoundPlayData.
	/// </summary>
	public enum CommonSeType
	{
		/// <summary>
		/// Values are implicit positions from 0, so inserting a member shifts every later number.
		/// </summary>
		SeButtonClick,
		SeButtonOpenClick,
		SeButtonSystemClick,
		SeGachaAllBooksFall,
		SeGachaBookOpen,
		SeGachaCharacterFall,
		SeGachaEnd,
		SeGachaJobReleasePopup,
		SeGachaLaunch,
		SeGachaOneBookFall,
		SeGachaSRarityPopup,
		SeGachaSSRarityPopup,
		SeGachaScene1,
		SeGachaScene2,
		SeGachaScene3,
		SeGachaScene4,
		SeGachaSceneBookSwap,
		SeGachaTenBooksFly,
		SeLifeTime,
	}
}
