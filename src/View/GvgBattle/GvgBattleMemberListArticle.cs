/*
 * Renders one row of the guild member list. Init fills it from a guild model and one member model:
 * leader and CPU marks, role label, rank, HP and SP with gauges, and four stat values handed to
 * GvgBattleMemberListArticleValue children. SetHpGaugeSprite can be called after Init to change
 * how the HP gauge looks.
 */
using UnityEngine;
using UnityEngine.UI;
using Aries.Common;

namespace Alice.View.GvgBattle
{
	public class GvgBattleMemberListArticle : MonoBehaviour
	{
		[SerializeField]
		Alice.View.Deck.JobParts characterParts;
		[SerializeField]
		Image leaderMark;
		[SerializeField]
		Text memberName;
		[SerializeField]
		Text roleText;
		[SerializeField]
		Text rankText;
		[SerializeField]
		Image cpuMark;
		
		[SerializeField]
		Text hpText;
		[SerializeField]
		Image hpGauge;
		[SerializeField]
		Text spText;
		[SerializeField]
		Image spGauge;
		
		[SerializeField]
		GvgBattleMemberListArticleValue[] statusValue;

		public void Init(Alice.Model.GvgBattle.GvgBattleGuildModel guildModel, Alice.Model.GvgBattle.GvgBattleGuildMemberModel memberModel)
		{							
			Alice.Model.Character.CharacterModel character = AriesSingleton<Alice.Model.Character.CharacterModelRepository>.Instance.GetByCharacterMstId(memberModel.characterMstId);

			characterParts.Initialize(character, false);

			if(memberModel.UserId == guildModel.MasterUserId)
			{
				leaderMark.gameObject.SetActive(true);
			}else{
				leaderMark.gameObject.SetActive(false);
			}

			memberName.text = memberModel.Name.ToString();

			string role = string.Empty;
			// Role types 1 to 3 give a label; any other value leaves the label empty.
			switch(memberModel.RoleType){
			case 1:
				role = "攻擊";
				break;

			case 2:
				role = "回復";
				break;

			case 3:
				role = "支援";
				break;
			}

			roleText.text = role.ToString();
			rankText.text = "Rank."+memberModel.Level;

			// The #,### format turns 0 into an empty string, so non-positive HP goes through
			// ToString: HP 0 of 12000 reads "0/12,000" rather than "/12,000".
			if(memberModel.Hp > 0)
			{
				hpText.text = string.Format("{0:#,###}", memberModel.Hp)+"/"+string.Format("{0:#,###}", memberModel.MaxHp);
			}else{
				hpText.text = memberModel.Hp.ToString()+"/"+string.Format("{0:#,###}", memberModel.MaxHp);
			}

			// The gauge fills by HP over max HP: 3000 of 12000 gives 0.25.
			hpGauge.fillAmount = (float)memberModel.Hp/(float)memberModel.MaxHp;

			if(memberModel.GvgSp > 0)
			{
				spText.text = string.Format("{0:#,###}", memberModel.GvgSp)+"/"+string.Format("{0:#,###}", memberModel.GvgSpMax);
			}else{
				spText.text = memberModel.GvgSp.ToString()+"/"+string.Format("{0:#,###}", memberModel.GvgSpMax);
			}

			spGauge.fillAmount = (float)memberModel.GvgSp/(float)memberModel.GvgSpMax;

			// The CPU mark shows only for a member on the player's side who is not taking part.
			if(memberModel.IsOurSide() && memberModel.IsParticipating == false)
			{
				cpuMark.gameObject.SetActive(true);
			}else{
				cpuMark.gameObject.SetActive(false);
			}

			// The three arrays share one order: attack, defence, magic attack, magic defence.
			// statusValue needs at least four entries, in that same order.
			int[] baseStatus = {memberModel.Attack,memberModel.Defence,memberModel.MagicAttack,memberModel.MagicDefence};
			int[] statusChangeLevel = {memberModel.AttackEffectLevel,memberModel.DefenceEffectLevel,memberModel.MagicAttackEffectLevel,memberModel.MagicDefenceEffectLevel};
			int[] statusChangeVal = {memberModel.AttackEffect,memberModel.DefenceEffect,memberModel.MagicAttackEffect,memberModel.MagicDefenceEffect};

			for(int i = 0; i < statusChangeVal.Length; i++)
			{
				statusValue[i].SetValue(baseStatus[i], statusChangeLevel[i], statusChangeVal[i]);
			}
		}

		public void SetHpGaugeSprite(Sprite sprite)
		{
			hpGauge.sprite = sprite;
		}
	}
}
