/*
 * Sets a card detail icon's sprite to the small image for a card detail type.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Common;
using Alice.Model.Card;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード詳細アイコンView
    /// </summary>
    public class CardDetailIcon : MonoBehaviour
    {
        /// <summary>カードアイコンのタグイメージリソース</summary>
        [SerializeField] private Image cardDetailIconImage = null;

        /// <summary>
        /// カード詳細アイコン
        /// </summary> 
        public void SetCardDetailIconView(int cardDetailType)
        {
            // A negative number logs an error and leaves the sprite as it was.
            if (cardDetailType < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // The int is cast to CardDetailType without a check that it is a defined member, then
            // looked up through the LocalImageAssetProvider singleton.
            cardDetailIconImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage((CardDetailType)cardDetailType);
        }
    }
}
