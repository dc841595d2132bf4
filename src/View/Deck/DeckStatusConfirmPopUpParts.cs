/*
 * Fills and shows a popup that confirms putting a card into a deck, comparing the base card with
 * the new one. Show casts the caller's data to InitialData and runs Initialize before handing over
 * to the base popup. Initialize fills the deck totals, the change rows, a new card view, the name,
 * the skill status and the completion button, then picks a layout. With a base card, the layout
 * shows before and after skill details; without one, it shows only the new card's. The
 * Set*SkillDetailView methods forward fields unchanged, while the *DeckStatusConfirmView ones set
 * the heading, the change button and the status view together.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Deck;
using Alice.Model.User;
using Alice.View.Card;
using Alice.Model.Card;

namespace Alice.View.Deck
{
	public class DeckStatusConfirmPopUpParts : Alice.View.Common.PopupView
	{
		[SerializeField]
		[Header ("変更種類テキスト表示")]
		Text deckStatusConfirmHeadingText;

		[Header ("デッキ変更確認")]
		[SerializeField]
		DeckChangeStatusParts deckChangeStatusParts;

		[SerializeField]
		[Header ("デッキ変更確認（表示切替用）")]
		DeckStatusConfirmView deckStatusConfirmView;

		[SerializeField]
		[Header ("デッキ変更確認 > デッキ総合値")]
		DeckStatus deckStatus;

		[Header ("(新)デッキスキル詳細確認")]
		[SerializeField]
		DeckCardSkillDetailParts deckCardSkillDetailParts;

		[Header ("デッキスキル詳細確認 > スキル確認")]
		[SerializeField]
		DeckStatusSkillParts cardSkillStatus;

		/// <summary>
		/// A copy is instantiated on each Initialize. The prefab must carry a CardView, since the
		/// GetComponent result is used without a check.
		/// </summary>
		[SerializeField]
		GameObject cardPartsPrefab;

		[SerializeField]
		Text cardNameValueText;

		[SerializeField]
		DeckCardSelectCompleteButton deckCardSelectCompleteButton;

		/// <summary>
		/// Parent transform for the card view instance created in Initialize.
		/// </summary>
		[SerializeField]
		Transform deckCardStatusParts;

		[SerializeField]
		DeckCostParts cardCost;

		/// <summary>
		/// Bundles the arguments for Show so they can travel through its generic data parameter;
		/// Initialize receives each field as it stands.
		/// </summary>
		public class InitialData
		{
			public DeckModel deckModel;
			public CardModel baseCardModel;
			public CardModel newCardModel;
			public int userDeckCost;
			public int deckCost;

			public InitialData (DeckModel deckModel, CardModel baseCardModel, CardModel newCardModel, int userDeckCost, int deckCost)
			{
				this.deckModel = deckModel;
				this.baseCardModel = baseCardModel;
				this.newCardModel = newCardModel;
				this.userDeckCost = userDeckCost;
				this.deckCost = deckCost;
			}
		}

		//デッキステータススキル確認画面表示
		void SetSkillDetailView (CardModel baseCardModel, CardModel newCardModel)
		{
			// With no base card, only the after-only layouts are used, and newCardModel is read in
			// both branches, so it must not be null. A CardType other than Weapon, Protector or
			// Art matches no case and leaves the views as Initialize set them.
			if (baseCardModel != null) {
				switch (baseCardModel.CardType) {
				//武器カード
				case CardType.Weapon:
					DemoSetWeaponDeckStatusConfirmView (baseCardModel, newCardModel);
					break;
				//防具カード
				case CardType.Protector:
					DemoSetProtectorDeckStatusConfirmView (baseCardModel, newCardModel);
					break;
				//アートカード
				case CardType.Art:
					DemoSetArtDeckStatusConfirmView (baseCardModel, newCardModel);
					break;
				}
			} else {
				switch (newCardModel.CardType) {
				//武器カード
				case CardType.Weapon:
					DemoSetAfterWeaponDeckStatusConfirmView (newCardModel);
					break;
				//防具カード
				case CardType.Protector:
					DemoSetAfterProtectorDeckStatusConfirmView (newCardModel);
					break;
				//アートカード
				case CardType.Art:
					DemoSetAfterArtDeckStatusConfirmView (newCardModel);
					break;
				}
			}		
		}

		/// <summary>
		/// Shows the status panel and hides the skill detail panel first, then loads both cards'
		/// skills and sets the weapon heading and layout. Quest skill fields fill the quest
		/// parameters, front skill fields fill the gvg ones, and auto skill fields fill the gvg
		/// support ones.
		/// </summary>
		void DemoSetWeaponDeckStatusConfirmView (CardModel baseCardModel, CardModel newCardModel)
		{
			OnSetDeckStatusConfirmPopUpView (true);

			SetBeforeWeaponSkillDetailView (baseCardModel.QuestSkillName, baseCardModel.QuestSkillSp, baseCardModel.QuestSkillTypeLabel, baseCardModel.QuestSkillLevel, baseCardModel.QuestSkillMaxLevel,
				baseCardModel.QuestSkillDescription, baseCardModel.FrontSkillName, baseCardModel.FrontSkillSp, baseCardModel.FrontSkillTypeLabel, baseCardModel.FrontSkillLevel, baseCardModel.FrontSkillMaxLevel,
				baseCardModel.FrontSkillDescription, baseCardModel.AutoSkillName, baseCardModel.AutoSkillLevel, baseCardModel.AutoSkillMaxLevel, baseCardModel.AutoSkillDescription);

			SetAfterWeaponSkillDetailView (newCardModel.QuestSkillName, newCardModel.QuestSkillSp, newCardModel.QuestSkillTypeLabel, newCardModel.QuestSkillLevel, newCardModel.QuestSkillMaxLevel,
				newCardModel.QuestSkillDescription, newCardModel.FrontSkillName, newCardModel.FrontSkillSp, newCardModel.FrontSkillTypeLabel, newCardModel.FrontSkillLevel, newCardModel.FrontSkillMaxLevel,
				newCardModel.FrontSkillDescription, newCardModel.AutoSkillName, newCardModel.AutoSkillLevel, newCardModel.AutoSkillMaxLevel, newCardModel.AutoSkillDescription);

			SetWeaponDeckStatusConfirmView (newCardModel.AutoSkillName);
		}

		/// <summary>
		/// In this after-only weapon layout, only the new card's skills are loaded, and the final
		/// call turns the change button off.
		/// </summary>
		void DemoSetAfterWeaponDeckStatusConfirmView (CardModel newCardModel)
		{
			OnSetDeckStatusConfirmPopUpView (true);

			SetAfterWeaponSkillDetailView (newCardModel.QuestSkillName, newCardModel.QuestSkillSp, newCardModel.QuestSkillTypeLabel, newCardModel.QuestSkillLevel, newCardModel.QuestSkillMaxLevel,
				newCardModel.QuestSkillDescription, newCardModel.FrontSkillName, newCardModel.FrontSkillSp, newCardModel.FrontSkillTypeLabel, newCardModel.FrontSkillLevel, newCardModel.FrontSkillMaxLevel,
				newCardModel.FrontSkillDescription, newCardModel.AutoSkillName, newCardModel.AutoSkillLevel, newCardModel.AutoSkillMaxLevel, newCardModel.AutoSkillDescription);

			SetAfterWeaponDeckStatusConfirmView (newCardModel.AutoSkillName);
		}

		/// <summary>
		/// Each side receives only a single protector skill: its name, level, max level and
		/// description.
		/// </summary>
		void DemoSetProtectorDeckStatusConfirmView (CardModel baseCardModel, CardModel newCardModel)
		{
			OnSetDeckStatusConfirmPopUpView (true);

			SetBeforeProtectorSkillDetailView (baseCardModel.ProtectorSkillName, baseCardModel.ProtectorSkillLevel, baseCardModel.ProtectorSkillMaxLevel, baseCardModel.ProtectorSkillDescription);

			SetAfterProtectorSkillDetailView (newCardModel.ProtectorSkillName, newCardModel.ProtectorSkillLevel, newCardModel.ProtectorSkillMaxLevel, newCardModel.ProtectorSkillDescription);

			SetProtectorDeckStatusConfirmView ();
		}

		void DemoSetAfterProtectorDeckStatusConfirmView (CardModel newCardModel)
		{
			OnSetDeckStatusConfirmPopUpView (true);

			SetAfterProtectorSkillDetailView (newCardModel.ProtectorSkillName, newCardModel.ProtectorSkillLevel, newCardModel.ProtectorSkillMaxLevel, newCardModel.ProtectorSkillDescription);

			SetAfterProtectorDeckStatusConfirmView ();
		}

		/// <summary>
		/// Each card passes a quest art and a GvG art, each with its sp, lead time and duration.
		/// The base card fills the before side and the new card fills the after side.
		/// </summary>
		void DemoSetArtDeckStatusConfirmView (CardModel baseCardModel, CardModel newCardModel)
		{
			OnSetDeckStatusConfirmPopUpView (true);

			SetBeforeArtSkillDetailView (baseCardModel.QuestArtName, baseCardModel.QuestArtSp, baseCardModel.QuestArtLeadTime, baseCardModel.QuestArtDuration,
				baseCardModel.QuestArtDescription, baseCardModel.GvGArtName, baseCardModel.GvGArtSp, baseCardModel.GvGArtLeadTime, baseCardModel.GvGArtDuration, baseCardModel.GvGArtDescription);

			SetAfterArtSkillDetailView (newCardModel.QuestArtName, newCardModel.QuestArtSp, newCardModel.QuestArtLeadTime, newCardModel.QuestArtDuration,
				newCardModel.QuestArtDescription, newCardModel.GvGArtName, newCardModel.GvGArtSp, newCardModel.GvGArtLeadTime, newCardModel.GvGArtDuration, newCardModel.GvGArtDescription);

			SetArtDeckStatusConfirmView ();
		}

		/// <summary>
		/// Same as the art layout above, without the base card's side.
		/// </summary>
		void DemoSetAfterArtDeckStatusConfirmView (CardModel newCardModel)
		{
			OnSetDeckStatusConfirmPopUpView (true);

			SetAfterArtSkillDetailView (newCardModel.QuestArtName, newCardModel.QuestArtSp, newCardModel.QuestArtLeadTime, newCardModel.QuestArtDuration,
				newCardModel.QuestArtDescription, newCardModel.GvGArtName, newCardModel.GvGArtSp, newCardModel.GvGArtLeadTime, newCardModel.GvGArtDuration, newCardModel.GvGArtDescription);

			SetAfterArtDeckStatusConfirmView ();
		}

		/// <summary>
		/// Keeps exactly one of the two panels active. True shows the status confirm view and hides
		/// the skill detail parts; false does the reverse.
		/// </summary>
		public void OnSetDeckStatusConfirmPopUpView (bool isStatus)
		{
			deckStatusConfirmView.gameObject.SetActive (isStatus);
			deckCardSkillDetailParts.gameObject.SetActive (!isStatus);
		}

		/// <summary>
		/// Passes the arguments through to deckCardSkillDetailParts in the same order. The quest
		/// and gvg skills each carry name, sp, range, level, max level and description, while the
		/// gvg support skill has no sp or range.
		/// </summary>
		public void SetBeforeWeaponSkillDetailView (string questSkillNameValueString, int questSkillSpValueNum, string questSkillAttackRangeValueString, int questSkillLevelValueNum, int questSkillMaxLevelValueNum, string questSkillDetailValueString,
			string gvgSkillNameValueString, int gvgSkillSpValueNum, string gvgSkillAttackRangeValueString, int gvgSkillLevelValueNum, int gvgSkillMaxLevelValueNum,
			string gvgSkillDetailValueString, string gvgSupportSkillNameValueString, int gvgSupportSkillLevelValueNum, int gvgSupportSkillMaxLevelValueNum,
			string gvgSupportSkillDetailValueString)
		{
			deckCardSkillDetailParts.SetBeforeWeaponSkillDetailView (questSkillNameValueString, questSkillSpValueNum, questSkillAttackRangeValueString, questSkillLevelValueNum, questSkillMaxLevelValueNum, questSkillDetailValueString,
				gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillAttackRangeValueString, gvgSkillLevelValueNum, gvgSkillMaxLevelValueNum, gvgSkillDetailValueString,
				gvgSupportSkillNameValueString, gvgSupportSkillLevelValueNum, gvgSupportSkillMaxLevelValueNum, gvgSupportSkillDetailValueString);
		}

		public void SetAfterWeaponSkillDetailView (string questSkillNameValueString, int questSkillSpValueNum, string questSkillAttackRangeValueString, int questSkillLevelValueNum, int questSkillMaxLevelValueNum, string questSkillDetailValueString,
			string gvgSkillNameValueString, int gvgSkillSpValueNum, string gvgSkillAttackRangeValueString, int gvgSkillLevelValueNum, int gvgSkillMaxLevelValueNum,
			string gvgSkillDetailValueString, string gvgSupportSkillNameValueString, int gvgSupportSkillLevelValueNum, int gvgSupportSkillMaxLevelValueNum,
			string gvgSupportSkillDetailValueString)
		{
			deckCardSkillDetailParts.SetAfterWeaponSkillDetailView (questSkillNameValueString, questSkillSpValueNum, questSkillAttackRangeValueString, questSkillLevelValueNum, questSkillMaxLevelValueNum, questSkillDetailValueString,
				gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillAttackRangeValueString, gvgSkillLevelValueNum, gvgSkillMaxLevelValueNum, gvgSkillDetailValueString,
				gvgSupportSkillNameValueString, gvgSupportSkillLevelValueNum, gvgSupportSkillMaxLevelValueNum, gvgSupportSkillDetailValueString);
		}

		/// <summary>
		/// The argument fills the support skill name in the status view, and this class passes the
		/// new card's AutoSkillName. The method sets the heading, turns the change button on,
		/// updates the status view and then turns on the skill detail view.
		/// </summary>
		public void SetWeaponDeckStatusConfirmView (string gvgSupportSkillNameValueString)
		{
			deckStatusConfirmHeadingText.text = "變更武器";

			deckCardSkillDetailParts.SetDeckCardSkillDetailChangeButtonView (true);

			deckStatusConfirmView.SetWeaponDeckStatusConfirmView (gvgSupportSkillNameValueString);

			deckCardSkillDetailParts.OnSetSkillDetailView (true);
		}

		public void SetAfterWeaponDeckStatusConfirmView (string gvgSupportSkillNameValueString)
		{
			deckStatusConfirmHeadingText.text = "變更武器";

			//変更後のみ表示する際の表示位置修正
			//ステータススキルボタン表示=OFF→左詰めで表示
			deckCardSkillDetailParts.SetDeckCardSkillDetailChangeButtonView (false);

			// Uses the status view's after-only weapon layout, which takes the same support skill
			// name.
			deckStatusConfirmView.SetAfterWeaponDeckStatusConfirmView (gvgSupportSkillNameValueString);

			deckCardSkillDetailParts.OnSetSkillDetailView (true);
		}

		/// <summary>
		/// Forwards the base card's protector skill to the before side of the detail parts.
		/// </summary>
		public void SetBeforeProtectorSkillDetailView (string skillNameValueString, int skillLevelValueNum, int skillMaxLevelValueNum, string skillDetailValueString)
		{
			deckCardSkillDetailParts.SetBeforeProtectorSkillDetailView (skillNameValueString, skillLevelValueNum, skillMaxLevelValueNum, skillDetailValueString);
		}

		public void SetAfterProtectorSkillDetailView (string skillNameValueString, int skillLevelValueNum, int skillMaxLevelValueNum, string skillDetailValueString)
		{
			deckCardSkillDetailParts.SetAfterProtectorSkillDetailView (skillNameValueString, skillLevelValueNum, skillMaxLevelValueNum, skillDetailValueString);
		}

		/// <summary>
		/// Sets the protector heading and layout with the change button on; unlike the weapon
		/// version, no skill name reaches the status view.
		/// </summary>
		public void SetProtectorDeckStatusConfirmView ()
		{
			deckStatusConfirmHeadingText.text = "變更防具";

			deckCardSkillDetailParts.SetDeckCardSkillDetailChangeButtonView (true);

			deckStatusConfirmView.SetProtectorDeckStatusConfirmView ();

			deckCardSkillDetailParts.OnSetSkillDetailView (true);
		}

		public void SetAfterProtectorDeckStatusConfirmView ()
		{
			deckStatusConfirmHeadingText.text = "變更防具";

			//変更後のみ表示する際の表示位置修正
			//ステータススキルボタン表示=OFF→左詰めで表示
			deckCardSkillDetailParts.SetDeckCardSkillDetailChangeButtonView (false);

			deckStatusConfirmView.SetAfterProtectorDeckStatusConfirmView ();

			deckCardSkillDetailParts.OnSetSkillDetailView (true);
		}

		/// <summary>
		/// The lead time and duration are ints and are forwarded unformatted.
		/// </summary>
		public void SetBeforeArtSkillDetailView (string questSkillNameValueString, int questSkillSpValueNum, int questSkillLeadTimeValueNum, int questSkillDurationTimeValueNum, string questSkillDetailValueString,
			string gvgSkillNameValueString, int gvgSkillSpValueNum, int gvgSkillLeadTimeValueNum, int gvgSkillDurationTimeValueNum, string gvgSkillDetailValueString)
		{
			deckCardSkillDetailParts.SetBeforeArtSkillDetailView (questSkillNameValueString, questSkillSpValueNum, questSkillLeadTimeValueNum, questSkillDurationTimeValueNum, questSkillDetailValueString,
				gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillLeadTimeValueNum, gvgSkillDurationTimeValueNum, gvgSkillDetailValueString);
		}

		public void SetAfterArtSkillDetailView (string questSkillNameValueString, int questSkillSpValueNum, int questSkillLeadTimeValueNum, int questSkillDurationTimeValueNum, string questSkillDetailValueString,
			string gvgSkillNameValueString, int gvgSkillSpValueNum, int gvgSkillLeadTimeValueNum, int gvgSkillDurationTimeValueNum, string gvgSkillDetailValueString)
		{
			deckCardSkillDetailParts.SetAfterArtSkillDetailView (questSkillNameValueString, questSkillSpValueNum, questSkillLeadTimeValueNum, questSkillDurationTimeValueNum, questSkillDetailValueString,
				gvgSkillNameValueString, gvgSkillSpValueNum, gvgSkillLeadTimeValueNum, gvgSkillDurationTimeValueNum, gvgSkillDetailValueString);
		}

		/// <summary>
		/// Like the other layouts that have a base card, this turns the change button on before
		/// updating the status view.
		/// </summary>
		public void SetArtDeckStatusConfirmView ()
		{
			deckStatusConfirmHeadingText.text = "變更夢魘";

			deckCardSkillDetailParts.SetDeckCardSkillDetailChangeButtonView (true);

			deckStatusConfirmView.SetArtDeckStatusConfirmView ();

			deckCardSkillDetailParts.OnSetSkillDetailView (true);
		}

		/// <summary>
		/// Within this class, this is reached only through SetSkillDetailView when there is no base
		/// card.
		/// </summary>
		public void SetAfterArtDeckStatusConfirmView ()
		{
			deckStatusConfirmHeadingText.text = "變更夢魘";

			//変更後のみ表示する際の表示位置修正
			//ステータススキルボタン表示=OFF→左詰めで表示
			deckCardSkillDetailParts.SetDeckCardSkillDetailChangeButtonView (false);

			deckStatusConfirmView.SetAfterArtDeckStatusConfirmView ();

			deckCardSkillDetailParts.OnSetSkillDetailView (true);
		}

		/// <summary>
		/// data must be an InitialData, because the as cast yields null for any other type and the
		/// next line would then throw. Initialize runs before base.Show, so every view is filled
		/// before the base popup's Show is entered.
		/// </summary>
		public override void Show<T> (Transform container, T data, System.Action action)
		{
			var initialData = data as InitialData;
			Initialize (initialData.deckModel, initialData.baseCardModel, initialData.newCardModel, initialData.userDeckCost, initialData.deckCost);
			base.Show (container, data, action);
		}

		void Initialize (DeckModel deckModel, CardModel baseCardModel, CardModel newCardModel, int userDeckCost, int deckCost)
		{
			deckStatus.SetDeckStatusConfirmViewType (deckModel);

			deckChangeStatusParts.Initialize (deckModel, baseCardModel, newCardModel);

			// SetParent with worldPositionStays false keeps the prefab's local position, rotation
			// and scale relative to deckCardStatusParts instead of preserving its world placement.
			GameObject instance = Instantiate (cardPartsPrefab);
			instance.transform.SetParent (deckCardStatusParts, false);
			instance.GetComponent<CardView> ().InitializeDeckStatusConfirmPopUp (newCardModel);

			cardNameValueText.text = newCardModel.Name;

			cardSkillStatus.SetDeckStatusConfirmViewType (baseCardModel, newCardModel);

			deckCardSelectCompleteButton.Initialize (newCardModel);

			// The weapon layout is applied here for every card type. SetSkillDetailView below then
			// sets the heading and layout for the actual type, and its calls are the ones that
			// remain. A null base card selects the after-only variant, which turns the change
			// button off.
			if (baseCardModel == null) {
				SetAfterWeaponDeckStatusConfirmView (newCardModel.AutoSkillName);
			} else {
				SetWeaponDeckStatusConfirmView (newCardModel.AutoSkillName);
			}

			SetSkillDetailView (baseCardModel, newCardModel);

			// The flag is true when deckCost exceeds userDeckCost; for example, deckCost 52 with
			// userDeckCost 50 gives true, while equal values give false.
			cardCost.ViewDeckCost (deckCost, userDeckCost, (userDeckCost < deckCost));
		}
	}
}
