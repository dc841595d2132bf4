/*
 * Lock filter buttons. The base class's choices are exposed as isLockTypeDic and loaded from the
 * model's lock dictionary, which the base copies.
 */
using System.Collections.Generic;
using Alice.Model.Card;

namespace Alice.View.Card
{
    /// <summary>
    /// ロック絞り込み
    /// </summary>
    public class LockParts : RefineTypeParts<CardRefineLock>
    {
        public Dictionary<CardRefineLock, bool> isLockTypeDic
        {
            get { return TypeDic; }
        }

        public void SetButtonList(CardListExtensionModel cardListExtensionModel)
        {
            SetButtonList(cardListExtensionModel.isLockTypeDic);
        }
    }
}
