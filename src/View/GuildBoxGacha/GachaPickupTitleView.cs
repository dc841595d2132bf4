/*
 * Writes the card's name from the master record and sets the rarity sprite, which the
 * LocalImageAssetProvider singleton returns for the record's rarity cast to CardRarity.
 */
using UnityEngine;
using RenvaNix.Core.Common;
using Aries.Common;
using Alice.AssetBundle.Common;
using Alice.Model.Card;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupTitleView : MonoBehaviour
    {
        [SerializeField] private Text pickupNameText;
        [SerializeField] private Image pickupRarityImage;

        public void SetUI( CardMstModel cardMstModel )
        {
            pickupNameText.text = cardMstModel.cardMstRecord.name;
            pickupRarityImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage( (CardRarity)cardMstModel.cardMstRecord.rarity );
        }
    }
}
