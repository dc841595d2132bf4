/*
 * Keeps one configuration tab visible at a time. Initialize and the int-taking UI handler both go
 * through SwitchMenuTab, which walks the three parallel arrays and turns on only the entries whose
 * index equals the MenuType value.
 */
using UnityEngine;

namespace Alice.View.Guild
{
	public class GuildConfigurationMenuParts : MonoBehaviour
	{
		[SerializeField]
		GameObject[] guildConfigurationMenuOnButtonList;
		[SerializeField]
		GameObject[] guildConfigurationMenuOffButtonList;
		[SerializeField]
		GameObject[] guildConfigurationPartsList;

		public enum MenuType
		{
			/// <summary> 基本設定 </summary>
			BasicConfiguration,

			/// <summary> 募集設定 </summary>
			SubScriptionConfiguration,

			/// <summary> 役職 </summary>
			Role,
			
			/// <summary> お呼び出し </summary>
			GvgPushCall
		}

		public void Initialize(MenuType menuType)
		{
			SwitchMenuTab(menuType);
		}

		/// <summary>
		/// メニュータブ表示を切り替える
		/// </summary>
		/// <param name="menuType">メニュー種別</param>
		public void OnSetGuildConfigurationMenuViewType(int menuType)
		{
			// The int comes straight from the caller, such as a UI event. A value that matches no
			// array index leaves every on-button and part hidden.
			SwitchMenuTab((MenuType)menuType);
		}

		/// <summary>
		/// メニュータブ表示を切り替える
		/// </summary>
		public void SwitchMenuTab(MenuType menuType)
		{
			// The loop runs over the off-button array's length and uses the same i for the
			// on-button and parts arrays, so those two arrays must be at least as long and ordered
			// like MenuType. For example, Role (2) shows on-button 2 and part 2, and every other
			// off-button stays shown.
			for (var i = 0; i < guildConfigurationMenuOffButtonList.Length; i++)
			{
				guildConfigurationMenuOffButtonList[i].SetActive((i != (int)menuType));
				guildConfigurationMenuOnButtonList[i].SetActive((i == (int)menuType));

				guildConfigurationPartsList[i].SetActive((i == (int)menuType));
			}
		}
	}
}
