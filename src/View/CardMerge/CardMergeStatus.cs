/*
 * Shows a card's rarity icon, name, level, next-level exp, stats and exp gauge on the merge
 * screen. Initialize writes the card's current values from a CardModel. PreMerge rewrites rarity,
 * name, max level and next exp, and fills the after-merge level and stat widgets from a
 * CardPreMergeDataModel, comparing each against the current value. PreMerge leaves levelValue and
 * statusValue untouched, so those keep what Initialize set.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Alice.Model.CardMerge;
using Alice.View.Card;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Common;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// カード強化ステータス表示
	/// </summary>
	public class CardMergeStatus : MonoBehaviour
	{
		#pragma warning disable 649
		// レア度、名前、レベル、次の経験値
		[Header("レア度、名前、レベル、次の経験値")]
		[SerializeField] Image rarityIcon;
		[SerializeField] CardName cardName;
		[SerializeField] LevelValue levelValue;
		[SerializeField] LevelMaxValue levelMaxValue;
		[SerializeField] NextLevelExpValue nextLevelExpValue;
		/// <summary>
		/// One gauge serves both current and preview exp; PreMerge overwrites the value Initialize
		/// set.
		/// </summary>
		[SerializeField] ExpPercentageGauge experienceGauge;

		// ステータス
		[Header("ステータス")]
		[SerializeField] StatusValue statusValue;

		// 合成後
		[Header("合成後")]
		[SerializeField] AfterLevelValue afterLevelValue;
		[SerializeField] AfterStatusValue afterStatusValue;
		#pragma warning restore 649

		/// <summary>
		/// ビュー初期化
		/// </summary>
		public void Initialize(CardModel cardModel)
		{
			// レアリティ
			rarityIcon.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage((CardRarity) cardModel.Rarity);
			
			// 名前
			cardName.SetCardNameValueView(cardModel.Name);
			
			// レベル
			levelValue.SetLevelValueView(cardModel.Level);
			// Max level always comes from the current card, including in PreMerge.
			levelMaxValue.SetLevelMaxValueView(cardModel.MaxLevel);
			// In Initialize, next-level exp is the card's LevelupExp; PreMerge replaces it with
			// the preview's AfterLevelupExp.
			nextLevelExpValue.SetNextLevelExpValueView(cardModel.LevelupExp);
			
			// ステータス
			statusValue.SetStatusValueView(cardModel.Attack, cardModel.Defence, cardModel.MagicAttack, cardModel.MagicDefence);

			// 経験値ゲージ
			experienceGauge.SetQuestSkillExpPercentGaugeBar(cardModel.CardExpPercent, cardModel.IsMaxLevel(), true);
		}
		
		/// <summary>
		///  合成後表示
		/// </summary>
		public void PreMerge(CardPreMergeDataModel preMergeDataModel, CardModel cardModel)
		{
			// レアリティ
			rarityIcon.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage((CardRarity) cardModel.Rarity);
			
			// 名前
			cardName.SetCardNameValueView(cardModel.Name);
			
			// レベル
			afterLevelValue.SetAfterLevelValueView(preMergeDataModel.Level, cardModel.Level, "382F28");
			// Max level is refreshed from the current card, not from preview data.
			levelMaxValue.SetLevelMaxValueView(cardModel.MaxLevel);
			// Next-level exp shows the preview value, so it reflects the state after the merge.
			nextLevelExpValue.SetNextLevelExpValueView(preMergeDataModel.AfterLevelupExp);
			
			// ステータス & 強化後ステータス
			afterStatusValue.SetAfterStatusValueView(
				preMergeDataModel.AfterAttack, 
				preMergeDataModel.AfterDefence,
				preMergeDataModel.AfterMagicAttack,
				preMergeDataModel.AfterMagicDefence, 
				cardModel.Attack, 
				cardModel.Defence,
				cardModel.MagicAttack,
				cardModel.MagicDefence
			);

			// 経験値ゲージ
			experienceGauge.SetQuestSkillExpPercentGaugeBar(preMergeDataModel.AfterExpPercent, (preMergeDataModel.Level == cardModel.MaxLevel), true);
		}
	}
}
