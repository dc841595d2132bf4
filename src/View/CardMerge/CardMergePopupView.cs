/*
 * Shows the merge confirmation popup for a base card, either with its current values alone or with
 * before and after values from a CardPreMergeDataModel. Show unpacks InitData, fills the popup,
 * then opens it, and Initialize chooses the after layout whenever a preview model is present. Both
 * layouts draw the card image and status, then fill skills by card type. Weapons show quest, front
 * and auto skills, protectors switch the status to the protector layout and show one skill, and
 * art uses a skill view with no arguments.
 */
using Alice.Model.Card;
using Alice.Model.CardMerge;
using Alice.View.Card;
using Alice.View.Common;
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Evolution;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// 合成確認ポップアップ
	/// </summary>
    public class CardMergePopupView : PopupView
    {
		public class InitData
		{
			public CardModel baseCardModel;
			public CardPreMergeDataModel cardPreMergeDataModel;

			public InitData( CardModel baseCardModel, CardPreMergeDataModel cardPreMergeDataModel )
			{
				this.baseCardModel = baseCardModel;
				this.cardPreMergeDataModel = cardPreMergeDataModel;
			}
		}

		[Header(">> 初期化")]
		//ステータス
		[SerializeField, Header("ステータス")] CardMergeStatusParts cardMergeStatusParts;

		//スキル
		[SerializeField, Header("スキル")] Alice.View.Card.CardSkillDetailParts cardSkillDetailParts;

		[Header("装備画像"), SerializeField] Alice.View.Card.CardView cardParts;

		public override void Show<T>(Transform container, T data, Action action)
		{
			// Data that is not an InitData becomes null here, and the next line then throws.
			// base.Show receives only the container and action, not the data.
			InitData initData = data as InitData;
			Initialize( initData.baseCardModel, initData.cardPreMergeDataModel );

			base.Show (container, action);
		}

		public void Initialize( CardModel baseCardModel, CardPreMergeDataModel cardPreMergeDataModel )
		{

			// A null preview shows current values only; any preview switches to the before/after
			// layout.
			if( cardPreMergeDataModel != null )
			{
				//合成後
				Debug.Log("合成後");
				InitializeAfter( baseCardModel, cardPreMergeDataModel );
			}
			else 
			{
				//合成前
				Debug.Log("合成前");
				InitializeBefore( baseCardModel );
			}
		}

		void InitializeBefore( CardModel baseCardModel )
		{
			cardParts.InitializeCardDetailPopup( baseCardModel, false );

			//ステータス
			cardMergeStatusParts.SetCardMergeStatusView(baseCardModel.Level, baseCardModel.MaxLevel, baseCardModel.Attack, baseCardModel.Defence, baseCardModel.MagicAttack, baseCardModel.MagicDefence);

			//スキル
			switch( baseCardModel.CardType )
			{
			case CardType.Weapon:
				cardSkillDetailParts.SetWeaponSkillDetailView
				( 
					baseCardModel.QuestSkillName, 
					baseCardModel.QuestSkillLevel, 
					baseCardModel.QuestSkillMaxLevel,
					baseCardModel.QuestSkillDescription, 
					baseCardModel.FrontSkillName, 
					baseCardModel.FrontSkillLevel, 
					baseCardModel.FrontSkillMaxLevel, 
					baseCardModel.FrontSkillDescription,
					baseCardModel.AutoSkillName, 
					baseCardModel.AutoSkillLevel, 
					baseCardModel.AutoSkillMaxLevel, 
					baseCardModel.AutoSkillDescription,
					baseCardModel.AutoSkillMstId
				);
				break;
			case CardType.Protector:
				Debug.Log("防具");
				cardMergeStatusParts.CardMergeStatusProtecterView();

				cardSkillDetailParts.SetProtectorSkillDetailView
				( 
					baseCardModel.ProtectorSkillName, 
					baseCardModel.ProtectorSkillLevel, 
					baseCardModel.ProtectorSkillMaxLevel, 
					baseCardModel.ProtectorSkillDescription 
				);

				break;
			case CardType.Art:
				Debug.Log("ナイトメア");

				cardSkillDetailParts.SetArtSkillDetailView();

				break;
			}
		}

		void InitializeAfter( CardModel baseCardModel, CardPreMergeDataModel cardPreMergeDataModel )
		{
			cardParts.InitializeCardDetailPopup( baseCardModel, false );

			//ステータス
			cardMergeStatusParts.SetAfterCardMergeStatusView(
				baseCardModel.Level,
				baseCardModel.MaxLevel,
				cardPreMergeDataModel.Level,
				baseCardModel.MaxLevel,
				baseCardModel.Attack, 
				baseCardModel.Defence,
				baseCardModel.MagicAttack, 
				baseCardModel.MagicDefence,
				cardPreMergeDataModel.AfterAttack,
				cardPreMergeDataModel.AfterDefence,
				cardPreMergeDataModel.AfterMagicAttack,
				cardPreMergeDataModel.AfterMagicDefence
			);

			//スキル
			switch( baseCardModel.CardType )
			{
			case CardType.Weapon:
				// Each skill's maxed flag is true when the preview level equals the base card's
				// max. For example, with a quest skill max of 10, a preview level of 10 gives true
				// and 9 gives false.
				cardSkillDetailParts.SetAfterWeaponSkillDetailView
				( 
					baseCardModel.QuestSkillName, 
					baseCardModel.QuestSkillLevel,
					baseCardModel.QuestSkillMaxLevel, 
					cardPreMergeDataModel.QuestSkillLevel,
					baseCardModel.QuestSkillMaxLevel, 
					baseCardModel.QuestSkillDescription,
					cardPreMergeDataModel.QuestSkillExpPercent,
					cardPreMergeDataModel.QuestSkillLevel == baseCardModel.QuestSkillMaxLevel,

					baseCardModel.FrontSkillName, 
					baseCardModel.FrontSkillLevel,
					baseCardModel.FrontSkillMaxLevel,
					cardPreMergeDataModel.FrontSkillLevel,
					baseCardModel.FrontSkillMaxLevel,
					baseCardModel.FrontSkillDescription,
					cardPreMergeDataModel.FrontSkillExpPercent,
					cardPreMergeDataModel.FrontSkillLevel == baseCardModel.FrontSkillMaxLevel,

					baseCardModel.AutoSkillName, 
					baseCardModel.AutoSkillLevel,
					baseCardModel.AutoSkillMaxLevel,
					cardPreMergeDataModel.AutoSkillLevel,					 
					baseCardModel.AutoSkillMaxLevel,
					baseCardModel.AutoSkillDescription,
					cardPreMergeDataModel.AutoSkillExpPercent,
					cardPreMergeDataModel.AutoSkillLevel == baseCardModel.AutoSkillMaxLevel,

					baseCardModel.AutoSkillMstId
				);
				break;
			case CardType.Protector:
				cardMergeStatusParts.CardMergeStatusProtecterView();

					// Follows the weapon pattern for the single protector skill: current level and
					// max come from the base card, and the next level and experience percent come
					// from the preview.
					cardSkillDetailParts.SetAfterProtectorSkillDetailView
				( 
					baseCardModel.ProtectorSkillName, 
					baseCardModel.ProtectorSkillLevel, 
					baseCardModel.ProtectorSkillMaxLevel, 
					cardPreMergeDataModel.ProtectorSkillLevel,
					baseCardModel.ProtectorSkillMaxLevel, 
					baseCardModel.ProtectorSkillDescription,
					cardPreMergeDataModel.ProtectorSkillExpPercent,
					cardPreMergeDataModel.ProtectorSkillLevel == baseCardModel.ProtectorSkillMaxLevel
				);

				break;
			case CardType.Art:
				// Art uses the same argument-less skill view as the before layout.
				cardSkillDetailParts.SetArtSkillDetailView();
				break;
			}
		}
    }
}
