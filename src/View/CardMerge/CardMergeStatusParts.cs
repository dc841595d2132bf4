/*
 * Drives one card's level and stat block on the merge screen, with optional after-merge values.
 * SetCardMergeStatusView writes the current values and hides the five after-merge parts.
 * SetAfterCardMergeStatusView writes the same current values, shows those parts and fills them.
 * CardMergeStatusProtecterView hides the attack and magic attack parts. No method here turns those
 * two parts back on, so they stay hidden on this instance after that call.
 */
using Alice.View.Card;
using UnityEngine;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// カード強化ステータスパーツ
	/// </summary>
	public class CardMergeStatusParts : MonoBehaviour
	{
#pragma warning disable 649
		// 装備
		[Header("装備")]
		[SerializeField] CardView CardParts;

		// ステータス
		[Header("ステータス")]
		[SerializeField] LevelValue levelValue;
		[SerializeField] LevelMaxValue levelMaxValue;
		[SerializeField] StatusValue statusValue;
		/// <summary>
		/// These two objects are touched only by CardMergeStatusProtecterView.
		/// </summary>
		[SerializeField] GameObject attackPowerParts;
		[SerializeField] GameObject magicAttackPowerParts;

		// 合成後ステータス
		[Header("合成後ステータス")]
		[SerializeField] AfterLevelValue afterLevelValue;
		[SerializeField] AfterLevelMaxValue afterLevelMaxValue;
		[SerializeField] AfterStatusValue afterStatusValue;
		/// <summary>
		/// These five objects are toggled together by the two status setters.
		/// </summary>
		[SerializeField] GameObject afterLevelParts;
		[SerializeField] GameObject afterAttackPowerParts;
		[SerializeField] GameObject afterDefencePowerParts;
		[SerializeField] GameObject afterMagicAttackPowerParts;
		[SerializeField] GameObject afterMagicDefencePowerParts;
#pragma warning restore 649

		/// <summary>
		/// 補助カード用
		/// </summary>
		public void CardMergeStatusProtecterView()
		{
			// The defence and magic defence parts are left as they are; only the two attack rows
			// are hidden.
			attackPowerParts.SetActive(false);
			magicAttackPowerParts.SetActive(false);
		}

		/// <summary>
		/// ステータスレベル表示
		/// </summary>
		public void SetCardMergeStatusView(
			int levelValueNum,
			int levelMaxValueNum,
			int attackValueNum,
			int defenceValueNum,
			int magicAttackValueNum,
			int magicDefenceValueNum
		)
		{
			// This sets the same three current-value widgets as the after-merge setter, so both
			// setters leave the base rows filled.
			levelValue.SetLevelValueView(levelValueNum);
			levelMaxValue.SetLevelMaxValueView(levelMaxValueNum);
			statusValue.SetStatusValueView(attackValueNum, defenceValueNum, magicAttackValueNum, magicDefenceValueNum);
			// Every after-merge part is hidden so preview values from an earlier call do not stay
			// visible.
			afterLevelParts.SetActive(false);
			afterAttackPowerParts.SetActive(false);
			afterDefencePowerParts.SetActive(false);
			afterMagicAttackPowerParts.SetActive(false);
			afterMagicDefencePowerParts.SetActive(false);
		}

		/// <summary>
		/// ステータスレベル表示（合成あり）
		/// </summary>
		public void SetAfterCardMergeStatusView(
			int levelValueNum,
			int levelMaxValueNum,
			int afterLevelValueNum,
			int afterLevelMaxValueNum,
			int attackValueNum,
			int defenceValueNum,
			int magicAttackValueNum,
			int magicDefenceValueNum,
			int afterAttackValueNum,
			int afterDefenceValueNum,
			int afterMagicAttackValueNum,
			int afterMagicDefenceValueNum
		)
		{
			// The current values are written first, the same way as in the plain setter.
			levelValue.SetLevelValueView(levelValueNum);
			levelMaxValue.SetLevelMaxValueView(levelMaxValueNum);
			statusValue.SetStatusValueView(attackValueNum, defenceValueNum, magicAttackValueNum, magicDefenceValueNum);
			
			// The parts are activated before their values are written.
			afterLevelParts.SetActive(true);
			afterAttackPowerParts.SetActive(true);
			afterDefencePowerParts.SetActive(true);
			afterMagicAttackPowerParts.SetActive(true);
			afterMagicDefencePowerParts.SetActive(true);
			
			// The after level is shown against the current level, using the same colour string as
			// the other after-level views.
			afterLevelValue.SetAfterLevelValueView(afterLevelValueNum, levelValueNum, "382F28");
			// The after max level gets only the preview value, with no comparison.
			afterLevelMaxValue.SetAfterLevelMaxValueView(afterLevelMaxValueNum);
			// Argument order is the four after-merge stats first, then the four current stats.
			afterStatusValue.SetAfterStatusValueView(
				afterAttackValueNum, 
				afterDefenceValueNum, 
				afterMagicAttackValueNum, 
				afterMagicDefenceValueNum, 
				attackValueNum, 
				defenceValueNum, 
				magicAttackValueNum, 
				magicDefenceValueNum
			);
		}
	}
}
