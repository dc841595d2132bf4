/*
 * Fills and opens the popup shown when a card lacks evolution materials. Show unpacks InitData,
 * whose fields are set directly because it has no constructor, and runs Initialize before
 * base.Show. Initialize writes the stats and the required level and gold beside the current level
 * and the user's gold. It then sets the message and the material list, and finally places and
 * draws the card image.
 */
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.User;
using Alice.View.Card;
using Alice.View.Common;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Alice.View.Evolution;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 素材不足確認画面ポップアップParts
    /// </summary>
    public class MaterialShortageConfirmPopUpParts : PopupView
    {
		[SerializeField] private StatusValue cardStatusParts;
		[SerializeField] private MaterialShortageParts materialShortageParts;
		[SerializeField] private CardView cardParts;
		[SerializeField] private Text materialShortageConfirmText;

		public class InitData
		{
			public CardModel baseCardModel;
			public UserModel userModel;
			public List<ItemModel> itemModelList;
			public string message;
		}

		public override void Show<T>(Transform container, T data, Action action)
		{
			// Data that is not an InitData becomes null, and the next line then throws.
			InitData initData = data as InitData;
			Initialize( initData.baseCardModel, initData.userModel, initData.itemModelList, initData.message );

			base.Show (container, data, action);
		}

		public void Initialize(CardModel baseCardModel, UserModel userModel, List<ItemModel> itemModelList, string message)
		{
			// OriginalMaxLevel is shown as the level needed and EvolveGold as the gold needed,
			// each beside the matching current value.
			SetMaterialShortageConfirmPopUpView(baseCardModel.Name ,baseCardModel.OriginalMaxLevel, baseCardModel.EvolveGold,
				baseCardModel.Level, userModel.Gold, baseCardModel.Attack, baseCardModel.Defence, baseCardModel.MagicAttack, baseCardModel.MagicDefence);

			materialShortageConfirmText.text = message;
			materialShortageParts.SetMaterialItemList( baseCardModel, itemModelList);
			
			// Moves the card image to a fixed anchored position before it is drawn.
			cardParts.GetComponent<RectTransform>().anchoredPosition = new Vector2(-215.6f, 251f);
			cardParts.Initialize( baseCardModel, false );
		}

		public void SetMaterialShortageConfirmPopUpView(string cardNameValueString, int materialShortageLevelValueNum, int materialShortageCostMoneyValueNum,
			int levelValueNum, int moneyValueNum, int attackPowerValueNum, int defencePowerValueNum, int magicAttackPowerValueNum, int magicDefencePowerValueNum)
		{
			cardStatusParts.SetStatusValueView( attackPowerValueNum, defencePowerValueNum, magicAttackPowerValueNum, magicDefencePowerValueNum, false, false );
			materialShortageParts.SetMaterialShortageValueView(cardNameValueString, materialShortageLevelValueNum, materialShortageCostMoneyValueNum,
				levelValueNum, moneyValueNum);
		}
    }
}
