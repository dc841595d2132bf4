/*
 * Attribute filter buttons. The base class's choices are exposed as isAttributeTypeDic and loaded
 * from the model's attribute dictionary, which the base copies rather than keeps.
 */
using System.Collections.Generic;
using Alice.Model.Card;

namespace Alice.View.Card
{
    /// <summary>
    /// 属性絞り込み
    /// </summary>
    public class AttributeParts : RefineTypeParts<CardRefineAttribute>
    {
        public Dictionary<CardRefineAttribute, bool> isAttributeTypeDic
        {
            get { return TypeDic; }
        }

        public void SetButtonList(CardListExtensionModel cardListExtensionModel)
        {
            SetButtonList(cardListExtensionModel.isAttributeTypeDic);
        }
    }
}
