/*
 * Draws the body of the material shortage screen: the card name, required level and gold, the
 * current values beside them, and up to five evolution material slots.
 * SetMaterialShortageValueView checks its inputs before writing anything. SetMaterialItemList asks
 * the base card for its evolution items and fills slot i with item i, using EvolveItemMstNum(i+1)
 * as the required count.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.View.Card;
using Alice.View.CardMerge;
using UnityEngine;
using UnityEngine.UI;
using Alice.Controller.Card;
using Alice.View.Common;
using Alice.View.Evolution;
using RenvaNix.Core.Extension;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 素材不足画面パーツ
    /// </summary>
    public class MaterialShortageParts : MonoBehaviour
    {
		[Header("装備情報")]
		[SerializeField] private BaseCardView baseCardView;
		[SerializeField] private CardName cardName;
		[SerializeField] private StatusValue statusValue;

		[SerializeField, Header("進化不足情報")] Text materialShortageLevelValueText;
		[SerializeField] Text materialShortageCostMoneyValueText;

		[Header("現在情報")]
		[SerializeField] private MaterialShortageCardLevelValue levelValue;
		[SerializeField] private MaterialShortageCostMoneyValue costMoneyValue;

		[SerializeField, Header("素材リスト")] ItemViewParts[] itemViewParts;
		[SerializeField] MaterialItemName[] materialItemName;
		[SerializeField] EvolutionMaterialCount[] evolutionMaterialCount;

        /// <summary>
        ///「円強化素材不足確認画面」に表示する数値を設定します
        /// </summary>
        /// <param name="cardNameValueString"></param>
        /// <param name="materialShortageLevelValueNum"></param>
        /// <param name="materialShortageCostMoneyValueNum"></param>
        /// <param name="levelValueNum"></param>
        public void SetMaterialShortageValueView(string cardNameValueString, int materialShortageLevelValueNum, int materialShortageCostMoneyValueNum,
			int levelValueNum, int moneyValueNum)
        {
			// An empty name or any negative number logs an error and returns before any field is
			// written, so this method never applies a partial update.
			if ( string.IsNullOrEmpty( cardNameValueString ) || materialShortageLevelValueNum < 0 || materialShortageCostMoneyValueNum < 0 || levelValueNum < 0 || moneyValueNum < 0 )
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			cardName.SetCardNameValueView( cardNameValueString );
			// The "#,0" format adds the current culture's group separators and no decimals. For
			// example, level 60 gives Lv.60, and gold 12345 gives 12,345G with a comma separator.
			materialShortageLevelValueText.text = "Lv." + materialShortageLevelValueNum.ToString("#,0");
			materialShortageCostMoneyValueText.text =  materialShortageCostMoneyValueNum.ToString("#,0") + "G";
			// Passes the current level and gold, with the required value as each part's second
			// argument.
			levelValue.SetLevelValueView( levelValueNum, materialShortageLevelValueNum, false );
			costMoneyValue.SetMoneyValueView( moneyValueNum, materialShortageCostMoneyValueNum );
        }

		public void SetMaterialItemList( CardModel baseCardModel, List<ItemModel> itemModelList )
		{
			//素材リスト
			List<ItemModel> evolutionItemModelList = baseCardModel.GetEvolveItemModelList( itemModelList );

			// Each item comes with its index, which picks both the slot and the EvolveItemMstNum
			// field used as the required count. itemViewParts, materialItemName and
			// evolutionMaterialCount each need an entry for every index used.
			evolutionItemModelList.For((ItemModel itemModel, int i) =>
				{
					// Indexes 5 and above match no case and are skipped. Slots past the end of the
					// list are not touched, so they keep what they showed before.
					switch( i )
					{
					case 0:
						itemViewParts[i].Initialize( itemModel, baseCardModel.EvolveItemMstNum1, true );
						materialItemName[i].SetMaterialItemNameValueView( itemModel.Name );
						evolutionMaterialCount[i].SetEvolutionMaterialCountValueView( baseCardModel.EvolveItemMstNum1 );
						break;
					case 1:
						itemViewParts[i].Initialize( itemModel, baseCardModel.EvolveItemMstNum2, true );
						materialItemName[i].SetMaterialItemNameValueView( itemModel.Name );
						evolutionMaterialCount[i].SetEvolutionMaterialCountValueView( baseCardModel.EvolveItemMstNum2 );
						break;
					case 2:
						itemViewParts[i].Initialize( itemModel, baseCardModel.EvolveItemMstNum3, true );
						materialItemName[i].SetMaterialItemNameValueView( itemModel.Name );
						evolutionMaterialCount[i].SetEvolutionMaterialCountValueView( baseCardModel.EvolveItemMstNum3 );
						break;
					case 3:
						itemViewParts[i].Initialize( itemModel, baseCardModel.EvolveItemMstNum4, true );
						materialItemName[i].SetMaterialItemNameValueView( itemModel.Name );
						evolutionMaterialCount[i].SetEvolutionMaterialCountValueView( baseCardModel.EvolveItemMstNum4 );
						break;
					case 4:
						itemViewParts[i].Initialize( itemModel, baseCardModel.EvolveItemMstNum5, true );
						materialItemName[i].SetMaterialItemNameValueView( itemModel.Name );
						evolutionMaterialCount[i].SetEvolutionMaterialCountValueView( baseCardModel.EvolveItemMstNum5 );
						break;
					}
				});
		}
    }
}
