/*
 * Shows a card's deck cost, attribute icon and small weapon-type icon. It reads raw integers from
 * the card's master record, casts them to CardAttribute and CardDetailType, and asks the shared
 * LocalImageAssetProvider for the matching sprites. It keeps no state; each SetUI call overwrites
 * all three elements.
 */
using UnityEngine;
using Alice.Model.Card;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Common;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャピックアップのステータス部表示クラス
    /// </summary>
    public class GachaPickupStatusView : MonoBehaviour
    {
        [SerializeField]
        private Text costText;

        [SerializeField]
        private Image attributeImage;

        [SerializeField]
        private Image weaponImage;

        public void SetUI(CardMstModel cardMstModel)
        {
            costText.text = cardMstModel.cardMstRecord.deckCost.ToString();
            attributeImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetAttributeImage((CardAttribute)cardMstModel.cardMstRecord.attribute);
            weaponImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage((CardDetailType)cardMstModel.cardMstRecord.cardDetailType);
        }
    }
}
