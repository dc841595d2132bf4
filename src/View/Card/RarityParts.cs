/*
 * Rarity filter buttons. The base class's choices are exposed as isRarityTypeDic and loaded from
 * the model's rarity dictionary, which the base copies.
 */
using System.Collections.Generic;
using Alice.Model.Card;

namespace Alice.View.Card
{
    /// <summary>
    /// レアリティ絞り込み
    /// </summary>
    public class RarityParts : RefineTypeParts<CardRefineRarity>
    {
        public Dictionary<CardRefineRarity, bool> isRarityTypeDic
        {
            get { return TypeDic; }
        }

        public void SetButtonList(CardListExtensionModel cardListExtensionModel)
        {
            SetButtonList(cardListExtensionModel.isRarityTypeDic);
        }
    }
}
