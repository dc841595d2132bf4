/*
 * Shows a card's name and rarity icon from its master record. It casts the raw rarity integer to
 * CardRarity and fetches the sprite from the shared LocalImageAssetProvider; each SetUI call
 * overwrites both.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Common;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャピックアップのタイトル部表示クラス
    /// </summary>
    public class GachaPickupTitleView : MonoBehaviour
    {
        [SerializeField]
        private Text pickupNameText;

        [SerializeField]
        private Image pickupRarityImage;

        public void SetUI(CardMstModel cardMstModel)
        {
            pickupNameText.text = cardMstModel.cardMstRecord.name;
            pickupRarityImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage((CardRarity)cardMstModel.cardMstRecord.rarity);
        }
    }
}
