/*
 * Shows a popup that compares a card before and after evolution. Show unpacks an InitData that
 * holds both card models and fills the views. Only then does it call the base PopupView.Show, so
 * the content is ready when the popup appears. Initialize picks the status and skill parts from
 * the base card's type and passes them both models' values. OnSetEvolutionValueChangeButton sends
 * one before/after flag to every part so they switch together. Initialize sets that flag to true
 * first, so every opening starts on the same side.
 */
using System;
using Alice.Model.Card;
using Alice.View.Card;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Evolution
{
	public class EvolutionPopupView : PopupView
	{
		/// <summary>
		/// Data passed to Show: baseCardModel fills the before side and decides the card type;
		/// newCardModel fills the after side, and its own type is not checked.
		/// </summary>
		public class InitData
		{
			public CardModel baseCardModel;
			public CardModel newCardModel;
		}

		// ステータス
		[Header("ステータス")]
		// 初期化
		[Header(">> 初期化")]
		[SerializeField] private EvolutionStatusParts weaponEvolutionStatusParts;
		/// <summary>
		/// Protector cards use these status parts, while Weapon and Art share
		/// weaponEvolutionStatusParts. For those three types exactly one of the two is active after
		/// Initialize.
		/// </summary>
		[SerializeField] private EvolutionStatusParts protectorEvolutionStatusParts;

		// スキル
		[Header("スキル")]
		[SerializeField] private EvolutionCardSkillDetailParts evolutionCardSkillDetailParts;

		// メニュー
		[Header("メニュー")]
		[SerializeField] private EvolutionValueChengeButtonParts evolutionValueChengeButtonParts;

		public override void Show<T>(Transform container, T data, Action action)
		{
			// The as cast gives null for anything that is not an InitData, and the next line then
			// throws a NullReferenceException, so callers must pass an InitData with both models
			// set.
			var initData = data as InitData;
			Initialize(initData.baseCardModel, initData.newCardModel);
			// Called after Initialize so the popup opens with its content already filled; the
			// container and callback go straight to the base class.
			base.Show(container, action);
		}

		/// <summary>
		/// データ初期化
		/// </summary>
		private void Initialize(CardModel baseCardModel, CardModel newCardModel)
		{
			// Resets the before/after toggle on every part to true before filling, so a reopened
			// popup does not keep the side from its last use.
			OnSetEvolutionValueChangeButton(true);
			// A card type other than Weapon, Protector or Art matches no case and leaves the
			// previous status and skill content in place.
			switch (baseCardModel.CardType)
			{
				// Weapon: the status values go to the weapon parts, and the skill view gets each
				// card's quest, front and auto skill as id, name, SP, range text and description.
				case CardType.Weapon:
					// ステータス初期化
					weaponEvolutionStatusParts.SetCardParts(baseCardModel, newCardModel);
					// SetCardParts takes both models directly and runs before the visibility
					// change and the stat values.
					weaponEvolutionStatusParts.gameObject.SetActive(true);
					protectorEvolutionStatusParts.gameObject.SetActive(false);
					// The trailing flag is false for Weapon and Art and true only in the Protector
					// branch.
					weaponEvolutionStatusParts.SetEvolutionStatusView(baseCardModel.Name, baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, baseCardModel.Defence,
						baseCardModel.MagicAttack, baseCardModel.MagicDefence, false);
					// The after view gets the new card's name, level, max level and four stats,
					// then the base card's level, max level and four stats, so it receives both
					// sides in one call.
					weaponEvolutionStatusParts.SetAfterEvolutionStatusView(newCardModel.Name, newCardModel.Level, newCardModel.MaxLevel, newCardModel.Attack, newCardModel.Defence,
						newCardModel.MagicAttack, newCardModel.MagicDefence, baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, baseCardModel.Defence,
						baseCardModel.MagicAttack, baseCardModel.MagicDefence);

					// スキル初期化
					evolutionCardSkillDetailParts.SetWeaponSkillDetailView(baseCardModel.QuestSkillMstId, baseCardModel.QuestSkillName, baseCardModel.QuestSkillSp,
						baseCardModel.QuestSkillRangeTypeString, baseCardModel.QuestSkillDescription, baseCardModel.FrontSkillMstId, baseCardModel.FrontSkillName,
						baseCardModel.FrontSkillSp, baseCardModel.FrontSkillRangeTypeString, baseCardModel.FrontSkillDescription, baseCardModel.AutoSkillMstId,
						baseCardModel.AutoSkillName, baseCardModel.AutoSkillSp, baseCardModel.AutoSkillRangeTypeString, baseCardModel.AutoSkillDescription,
						newCardModel.QuestSkillMstId, newCardModel.QuestSkillName, newCardModel.QuestSkillSp, newCardModel.QuestSkillRangeTypeString,
						newCardModel.QuestSkillDescription, newCardModel.FrontSkillMstId, newCardModel.FrontSkillName, newCardModel.FrontSkillSp, newCardModel.FrontSkillRangeTypeString,
						newCardModel.FrontSkillDescription, newCardModel.AutoSkillMstId, newCardModel.AutoSkillName, newCardModel.AutoSkillSp, newCardModel.AutoSkillRangeTypeString,
						newCardModel.AutoSkillDescription);
					break;
				// Protector: the same steps as Weapon but with the protector status parts. The
				// skill view gets only the protector skill's id, name and description for each
				// card.
				case CardType.Protector:
					// ステータス初期化
					protectorEvolutionStatusParts.SetCardParts(baseCardModel, newCardModel);
					// Hides the weapon parts so that only one status layout is visible.
					weaponEvolutionStatusParts.gameObject.SetActive(false);
					protectorEvolutionStatusParts.gameObject.SetActive(true);
					protectorEvolutionStatusParts.SetEvolutionStatusView(baseCardModel.Name, baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, baseCardModel.Defence,
						baseCardModel.MagicAttack, baseCardModel.MagicDefence, true);
					protectorEvolutionStatusParts.SetAfterEvolutionStatusView(newCardModel.Name, newCardModel.Level, newCardModel.MaxLevel, newCardModel.Attack, newCardModel.Defence,
						newCardModel.MagicAttack, newCardModel.MagicDefence, baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, baseCardModel.Defence,
						baseCardModel.MagicAttack, baseCardModel.MagicDefence);

					// スキル初期化
					evolutionCardSkillDetailParts.SetProtectorSkillDetailView(baseCardModel.ProtectorSkillMstId, baseCardModel.ProtectorSkillName,
						baseCardModel.ProtectorSkillDescription, newCardModel.ProtectorSkillMstId, newCardModel.ProtectorSkillName,
						newCardModel.ProtectorSkillDescription);
					break;
				// Art reuses the weapon status parts with the false flag, but its skill view takes
				// quest art and GvG art data. The GvG side is keyed by ArtMstId, while the quest
				// side uses QuestArtMstId.
				case CardType.Art:
					// ステータス初期化
					weaponEvolutionStatusParts.SetCardParts(baseCardModel, newCardModel);
					weaponEvolutionStatusParts.gameObject.SetActive(true);
					protectorEvolutionStatusParts.gameObject.SetActive(false);
					weaponEvolutionStatusParts.SetEvolutionStatusView(baseCardModel.Name, baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, baseCardModel.Defence,
						baseCardModel.MagicAttack, baseCardModel.MagicDefence, false);
					weaponEvolutionStatusParts.SetAfterEvolutionStatusView(newCardModel.Name, newCardModel.Level, newCardModel.MaxLevel, newCardModel.Attack, newCardModel.Defence,
						newCardModel.MagicAttack, newCardModel.MagicDefence, baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, 
						baseCardModel.Defence, baseCardModel.MagicAttack, baseCardModel.MagicDefence);

					// スキル初期化
					evolutionCardSkillDetailParts.SetArtSkillDetailView(baseCardModel.QuestArtMstId, baseCardModel.QuestArtName, baseCardModel.QuestArtSp,
						baseCardModel.QuestArtLeadTime, baseCardModel.QuestArtDuration, baseCardModel.QuestArtDescription, newCardModel.QuestArtMstId, newCardModel.QuestArtName,
						newCardModel.QuestArtSp, newCardModel.QuestArtLeadTime, newCardModel.QuestArtDuration, newCardModel.QuestArtDescription, baseCardModel.ArtMstId,
						baseCardModel.GvGArtName, baseCardModel.GvGArtSp, baseCardModel.GvGArtLeadTime, baseCardModel.GvGArtDuration, baseCardModel.GvGArtDescription,
						newCardModel.ArtMstId, newCardModel.GvGArtName, newCardModel.GvGArtSp, newCardModel.GvGArtLeadTime, newCardModel.GvGArtDuration,
						newCardModel.GvGArtDescription);
					break;
			}
		}
		
		/// <summary>
		/// 進化前後切替ボタン切替判定
		/// </summary>
		/// <param name="isAfter">進化後判定</param>
		public void OnSetEvolutionValueChangeButton(bool isAfter)
		{
            // Both status parts get the flag even though only one is active, so whichever one is
            // shown next already matches the current side.
            weaponEvolutionStatusParts.SetEvolutionStatusChangeButton(isAfter);
            protectorEvolutionStatusParts.SetEvolutionStatusChangeButton(isAfter);
			// The menu buttons and the skill detail view follow the same flag, which keeps every
			// part on the same side.
			evolutionValueChengeButtonParts.SetEvolutionValueChangeButton(isAfter);
            evolutionCardSkillDetailParts.SetEvolutionSkillViewChange(isAfter);
		}
	}
}
