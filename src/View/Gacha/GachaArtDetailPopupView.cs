/*
 * Displays a gacha art's details. Show takes an InitialData and passes its cardModel to
 * OnSetGachaArtDetailPopupView, then calls DoShow. That method sends the quest and colosseum art
 * name, SP, lead time, duration and description to the skill detail parts, and passes the whole
 * model to the status view.
 */
using System;
using Alice.View.Common;
using UnityEngine;
using Alice.Model.Card;
using Alice.View.Card;
using Alice.Model.CardMerge;

namespace Alice.View.Gacha
{
	/// <summary>
	/// ガチャ画面結晶ステータス画面
	/// </summary>
	public class GachaArtDetailPopupView : PopupView
	{
		#region ソース通し番号: 001
		const string cardCostStr  = "Cost:{0}";
		const string cardLevelStr = "Lv.{0}";

		[SerializeField, Header("ステータス"), Header(">> 初期化")] 
		GachaArtStatusView gachaArtStatusView;

		[Header("スキルステータス")]
		[SerializeField] GachaArtSkillDetailParts gachaArtSkillDetailParts;

		InitialData initData;

		/// <summary>
		/// The constructor sets only cardModel and cardPreMergeDataModel, so type keeps its
		/// default; Show reads only cardModel.
		/// </summary>
		public class InitialData
		{
			public CardModel                cardModel;
			public CardDetailType           type;
			public CardPreMergeDataModel	cardPreMergeDataModel;
			public InitialData (CardModel  cardModel, CardPreMergeDataModel cardPreMergeDataModel = null)
			{
				this.cardModel                   = cardModel;
				this.cardPreMergeDataModel 		 = cardPreMergeDataModel;
			}
		}

		/// <summary>
		/// 結晶情報表示
		/// </summary> 
		public void OnSetGachaArtDetailPopupView (CardModel cardModel)
		{
			// Both art sections are filled without checking HasQuestArt or HasGvgArt, so whatever
			// the model returns is passed through.
			gachaArtSkillDetailParts.SetQuestSkillDetailView (cardModel.QuestArtName, cardModel.QuestArtSp,
				cardModel.QuestArtLeadTime, cardModel.QuestArtDuration, cardModel.QuestArtDescription);

			gachaArtSkillDetailParts.SetGvgSkillDetailView (cardModel.GvGArtName, cardModel.GvGArtSp,
				cardModel.GvGArtLeadTime, cardModel.GvGArtDuration, cardModel.GvGArtDescription);
		
			gachaArtStatusView.SetGachaArtStatusView (cardModel);
		}

		/// <summary>
		/// Show the specified container and action.
		/// </summary>
		/// <param name="container">container.</param>
		/// <param name="action">Action.</param>
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			if (data == null) 
				return;

			// A payload of another type becomes null, and the next line then throws when it reads
			// cardModel.
			initData = data as InitialData;
	
			OnSetGachaArtDetailPopupView (initData.cardModel);
			DoShow(container, action);
		}

		/// <summary>
		/// 装備変更中のキャラクターのAvatarのAnimatorを無効にする
		/// </summary>
		public void DisableAvatar() 
		{
			// Forwards to the status view, which owns the avatar.
			gachaArtStatusView.DisableAvatar();
		}
		#endregion
	}
}
