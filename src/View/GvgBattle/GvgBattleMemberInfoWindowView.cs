/*
 * Fills a window with one guild member's details for a member change. It combines the passed
 * change data with models looked up in repositories by user id, and decides whether the change
 * button can be used. The button's target user id is set here. Its state depends first on the
 * current SP and whether the battle has started, and then on the member's front-row-change flag,
 * which can override the first check.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler;
using Aries.Common;
using Alice.Data.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.View.Gvg;

namespace Alice.View.GvgBattle
{
	public class GvgBattleMemberInfoWindowView : MonoBehaviour
	{
		[SerializeField]
		Alice.View.Deck.JobParts characterParts;
		[SerializeField]
		Image roleIcon;
		[SerializeField]
		Image leaderMark;
		[SerializeField]
		Image cpuMark;
		[SerializeField]
		Text memberName;
		[SerializeField]
		Text rank;
		[SerializeField]
		Text totalPowerValueText;
		[SerializeField]
		Text hpValueText;
		[SerializeField]
		Text spValueText;
		[SerializeField]
		Image spGauge;
		[SerializeField]
		Button changeButton;

		[SerializeField]
		Sprite roleIcon1;
		[SerializeField]
		Sprite roleIcon2;
		[SerializeField]
		Sprite roleIcon3;
		
		[SerializeField]
		GameObject ngIconImage;

		public void Init(GvgBattleChangeMemberData data, int currentSp)
		{
			GvgBattleGuildMemberModel memberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(data.userId);

			// Role types 1 to 3 each pick an icon; any other value leaves the previous sprite in
			// place.
			switch(memberModel.RoleType)
			{
			case 1:
				roleIcon.sprite = roleIcon1;
				break;

			case 2:
				roleIcon.sprite = roleIcon2;
				break;

			case 3:
				roleIcon.sprite = roleIcon3;
				break;
			}
		
			if(memberModel.IsParticipating == false)
			{
				cpuMark.gameObject.SetActive(true);
			}else{
				cpuMark.gameObject.SetActive(false);
			}

			var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
			// The leader check uses the player's own guild in the current battle, not a guild
			// looked up from the member.
			var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindByGuildDataId(gvgModel.OwnGuildDataId);

			if(data.userId == guildModel.MasterUserId)
			{
				leaderMark.gameObject.SetActive(true);
			}else{
				leaderMark.gameObject.SetActive(false);
			}

			var characterModel = AriesSingleton<Model.Character.CharacterModelRepository>.Instance.GetByCharacterMstId(memberModel.characterMstId);
			
			characterParts.Initialize(characterModel, false);

			memberName.text = data.name;
			rank.text = "Rank."+memberModel.Level;

			// The #,### format groups digits, so 1234567 gives 1,234,567, but it gives an empty
			// string for 0.
			totalPowerValueText.text = string.Format("{0:#,###}", data.totalPower);

			changeButton.gameObject.GetComponent<GvgBattleChangeButtonView>().userId = data.userId;

			// Reset first so that a window reused for another member does not keep the mark.
			ngIconImage.SetActive(false);

			// The button is usable when the player has at least the SP a change costs, or at any
			// SP before the battle has started.
			if(currentSp >= gvgModel.SequenceChangeUsedSp || !gvgModel.IsGvgStarted)
			{
				changeButton.interactable = true;
			}else{
				changeButton.interactable = false;
			}

			// A value of 0 overrides the SP check: the NG mark shows and the button is disabled
			// and hidden. Nothing here shows the button again, so a reused window keeps it hidden.
			if(data.isFrontRowChange == 0)
			{
				ngIconImage.SetActive(true);
				changeButton.interactable = false;

				changeButton.gameObject.SetActive(false);
			}
		}

	}
}
