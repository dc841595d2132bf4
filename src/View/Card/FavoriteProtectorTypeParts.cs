/*
 * Favourite protector filter buttons. The base class's choices are exposed as isProtectorTypeDic
 * and loaded from the model's protector dictionary, which the base copies.
 */
using System.Collections.Generic;
using Alice.Model.Card;

namespace Alice.View.Card
{
    /// <summary>
    /// 得意なプロテクター絞り込み
    /// </summary>
    public class FavoriteProtectorTypeParts : RefineTypeParts<CardRefineProtector>
    {
        public Dictionary<CardRefineProtector, bool> isProtectorTypeDic
        {
            get { return TypeDic; }
        }

        public void SetButtonList(CardListExtensionModel cardListExtensionModel)
        {
            SetButtonList(cardListExtensionModel.isProtectorTypeDic);
        }
    }
}
