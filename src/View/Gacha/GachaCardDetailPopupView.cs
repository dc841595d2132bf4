/*
 * Shows a gacha card as two switchable pages, a character page and an equipment page, in one
 * popup. Show stores the InitialData, switches to the character page, fills the character parts,
 * fills the equipment page in the weapon layout, then calls DoShow. OnSetGachaCharacterView and
 * OnSetGachaCardView put the same six objects into opposite states, so whichever runs last decides
 * the visible page. The weapon, protector and art fill methods share the status view, skill parts
 * and card view. They differ in which skills they pass, the card's vertical offset and whether the
 * cost background shows.
 */
using System;
using Alice.View.Card;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.View.MedalTrade;
using Alice.Model.CardMerge;

namespace Alice.View.Gacha
{
	/// <summary>
	/// Gacha画面の装備ステータス画面
	/// </summary>
	public class GachaCardDetailPopupView : PopupView
	{
		#region ソース通し番号: 001
		const string cardCostStr  = "Cost:{0}";
		const string cardLevelStr = "Lv.{0}";

		[Header("装備ステータス")] [Header(">> 初期化")] 
		[SerializeField] CardView                           cardView;

		[SerializeField, Header("装備コスト")]  GameObject  cardCostlBackgroundImage;

		[SerializeField] MedalTradeStatusView   			medalTradeStatusView;

		[SerializeField, Header("スキルステータス")]
		MedalTradeSkillDetailParts          				cardSkillDetailParts;

		[Header("キャラクターステータス")]
		[SerializeField] GachaCharacterParts 				gachaCharacterParts;
		[SerializeField, Header("キャラクター表示ボタン")] 	GameObject changeCharacterButton;
		[Header("装備表示ボタン")]
		[SerializeField] GameObject changeCardButton;
		[SerializeField] Text ChangeCardButtonText;

		[SerializeField] Text warningText;

		InitialData initData;

		/// <summary>
		/// CardDetail表示形式
		/// </summary>
		public enum CardDetailType
		{
			/// <summary>
			/// Undefined is pinned to -1, so the remaining members count up from 0: MedalExchange
			/// 0, PresentBox 1, Mission 2, CardMerge 3, Gacha 4.
			/// </summary>
			Undefined = -1,
			MedalExchange,
			PresentBox,
			Mission,
			CardMerge,
			Gacha,
		}

		public class InitialData
		{
			public CardModel                cardModel;
			public CharacterModel           characterModel;
			/// <summary>
			/// Optional; OnEnable invokes it whenever the popup is enabled after Show has stored
			/// this data.
			/// </summary>
			public Action                   resumeAnimatorAction;		// Present画面用
			public InitialData (CardModel cardModel, CharacterModel characterModel, Action resumeAnimatorAction = null)
			{
				this.cardModel                   = cardModel;
				this.characterModel              = characterModel;
				this.resumeAnimatorAction        = resumeAnimatorAction;
			}
		}

		/// <summary>
		/// キャラクター情報表示
		/// </summary>
		public void OnSetGachaCharacterView ()
		{
			// The warning text is visible only on the equipment page; this method hides it and the
			// equipment parts, and offers the button back to the equipment page.
			warningText.gameObject.SetActive(false);
			gachaCharacterParts.gameObject.SetActive(true);
			medalTradeStatusView.gameObject.SetActive (false);
			cardSkillDetailParts.gameObject.SetActive (false);
			changeCharacterButton.SetActive(false);
			changeCardButton.SetActive(true);
		}

		/// <summary>
		/// 装備情報表示
		/// </summary>
		public void OnSetGachaCardView ()
		{
			// Exact inverse of OnSetGachaCharacterView for the same six objects.
			warningText.gameObject.SetActive(true);
			gachaCharacterParts.gameObject.SetActive(false);
			medalTradeStatusView.gameObject.SetActive (true);
			cardSkillDetailParts.gameObject.SetActive (true);
			changeCharacterButton.SetActive(true);
			changeCardButton.SetActive(false);
		}

		public void SetGachaCharacterView (CardModel cardModel, CharacterModel characterModel)
		{
			gachaCharacterParts.SetGachaCharacterView (cardModel, characterModel);
		}

		/// <summary>
		/// 装備情報(武器タイプ表示)
		/// </summary> 
		public void OnSetMedalTradeWeaponTypeView (CardModel cardModel)
		{
			medalTradeStatusView.SetWeaponStatusView ();

			cardSkillDetailParts.SetQuestSkillDetailView (cardModel.QuestSkillName, cardModel.QuestSkillSp, cardModel.QuestSkillTypeLabel, cardModel.QuestSkillDescription);
			cardSkillDetailParts.SetGvgSkillDetailView (cardModel.FrontSkillName, cardModel.FrontSkillSp, cardModel.FrontSkillTypeLabel, cardModel.FrontSkillDescription);
			// 補助スキル
			cardSkillDetailParts.SetWeponSkillDetailView (!string.IsNullOrEmpty (cardModel.AutoSkillName));
			// The support skill area is switched on only when AutoSkillName is non-empty. With an
			// empty name the description is not set, so the parts keep their previous text.
			if (!string.IsNullOrEmpty (cardModel.AutoSkillName)) 
			{
				cardSkillDetailParts.SetGvgSupportSkillDetailView (cardModel.AutoSkillName, cardModel.AutoSkillDescription);
			}

			medalTradeStatusView.SetMedalTradeStatusView (cardModel);

			cardView.Initialize (cardModel, false);
			// Assigning a Vector2 sets z to 0; the weapon and protector layouts put the card at
			// the origin, and the art layout moves it down 50 units.
			cardView.gameObject.transform.localPosition = new Vector2(0, 0);
			// The cost background is shown only in the weapon layout; the protector and art
			// layouts hide it.
			cardCostlBackgroundImage.SetActive(true);
		}

		/// <summary>
		/// 装備情報(守護タイプ表示)
		/// </summary> 
		public void OnSetMedalTradeProtectorTypeView (CardModel cardModel)
		{
			medalTradeStatusView.SetProtectorStatusView ();

            // モノガタリ補助スキル
			cardSkillDetailParts.SetProtecterSkillDetailView  ();
			// The protector layout passes only the protector skill name and description; quest and
			// colosseum skills are not set here.
			cardSkillDetailParts.SetQuestSupportSkillDetailView (cardModel.ProtectorSkillName, cardModel.ProtectorSkillDescription);

			medalTradeStatusView.SetMedalTradeStatusView (cardModel);

			cardView.Initialize (cardModel, false);
			cardView.gameObject.transform.localPosition = new Vector2(0, 0);
			cardCostlBackgroundImage.SetActive(false);
		}

		/// <summary>
		/// 装備情報(アーツタイプ表示)
		/// </summary> 
		public void OnSetMedalTradeArtTypeView (CardModel cardModel)
		{
			medalTradeStatusView.SetArtStatusView ();

			cardSkillDetailParts.SetArtSkillDetailView ();
			// The art layout takes its range text from the model's range-name methods instead of
			// the skill type labels that the weapon layout uses.
			cardSkillDetailParts.SetQuestSkillDetailView (cardModel.QuestArtName, cardModel.QuestArtSp, cardModel.GetArtQuestSkillRangeTypeName(), cardModel.QuestArtDescription);
			cardSkillDetailParts.SetGvgSkillDetailView (cardModel.GvGArtName, cardModel.GvGArtSp, cardModel.GetArtFrontSkillRangeTypeName(), cardModel.GvGArtDescription);

			medalTradeStatusView.SetMedalTradeStatusView (cardModel);

			cardView.Initialize (cardModel, false);
			cardView.gameObject.transform.localPosition = new Vector2(0, -50);
			cardCostlBackgroundImage.SetActive(false);
		}

		/// <summary>
		/// OnEnableメソッド
		/// </summary>
		void OnEnable()
		{
			// OnEnable can run before any Show call, when initData is still null, so both the data
			// and the callback are checked.
			if (initData != null && initData.resumeAnimatorAction != null) 
			{
				initData.resumeAnimatorAction ();
			}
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

			// A payload of another type becomes null, and the calls below then throw when they
			// read cardModel.
			initData = data as InitialData;
			// The popup opens on the character page. The equipment page is filled beforehand, so
			// switching to it later only needs OnSetGachaCardView.
			OnSetGachaCharacterView();
			SetGachaCharacterView(initData.cardModel, initData.characterModel);
			OnSetMedalTradeWeaponTypeView (initData.cardModel);
			DoShow(container, action);
		}

		/// <summary>
		/// 装備変更中のキャラクターのAvatarのAnimatorを無効にする
		/// </summary>
		public void DisableAvatar() 
		{
			// Forwards to the character parts, which own the avatar shown on the character page.
			gachaCharacterParts.DisablesAvatar();
		}
		#endregion
	}
}
