using UnityEngine;
using Alice.View.Common;

namespace Alice.View.CardSale
{
    /// <summary>
    /// 選択することができないカード2　カード種での制限　のポップアップ.
    /// </summary>
    public class CardGoldLimitCannotSelectPopupPartsView : PopupView
    {
    }
}
