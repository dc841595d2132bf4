using UnityEngine;
using Alice.View.Common;

namespace Alice.View.CardSale
{
    /// <summary>
    /// 選択することができないカード1　カードロックで制限　のポップアップ.
    /// </summary>
    public class CardLockCannotSelectPopupPartsView : PopupView
    {
    }
}
