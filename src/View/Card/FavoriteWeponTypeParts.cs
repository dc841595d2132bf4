/*
 * Favourite weapon filter buttons. The base class's choices are exposed as isWeaponTypeDic and
 * loaded from the model's weapon dictionary, which the base copies.
 */
using System.Collections.Generic;
using Alice.Model.Card;

namespace Alice.View.Card
{
    /// <summary>
    /// 得意な武器絞り込み
    /// </summary>
    public class FavoriteWeponTypeParts : RefineTypeParts<CardRefineWeapon>
    {
        public Dictionary<CardRefineWeapon, bool> isWeaponTypeDic
        {
            get { return TypeDic; }
        }

        public void SetButtonList(CardListExtensionModel cardListExtensionModel)
        {
            SetButtonList(cardListExtensionModel.isWeaponTypeDic);
        }
    }
}
