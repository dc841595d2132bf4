/*
 * Popup view, built on PopupView, that holds one serialized Image for a card detail picture.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.Controller.CardDetail
{
    /// <summary>
    /// 設定のポップアップ
    /// </summary>
    public class CardDetailPopUpParts : PopupView
    {
        [SerializeField]
        private Image cardDetailImage = null;

        public void SetCardDetailImage(string cardDetailImageName)
        {
        }

    }
}
