using UnityEngine;
using Alice.View.Common;

namespace Alice.View.CardSale
{
    /// <summary>
    /// 選択することができないカード3　デッキ編成中で制限　のポップアップ.
    /// </summary>
    public class CardInUseDeckCannotSelectPopupPartsView : PopupView
    {
    }
}
