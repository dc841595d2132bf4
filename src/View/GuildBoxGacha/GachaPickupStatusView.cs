/*
 * Fills the status row from the card's master record. The deck cost is shown as text. The
 * attribute and weapon-type sprites come from the LocalImageAssetProvider singleton, after the
 * record's numeric attribute and cardDetailType are cast to their enums.
 */
using Alice.Model.Card;
using UnityEngine.UI;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupStatusView : MonoBehaviour
    {
        [SerializeField] private Text costText;
        [SerializeField] private Image attributeImage;
        [SerializeField] private Image weaponImage;


        public void SetUI( CardMstModel cardMstModel )
        {
            costText.text = cardMstModel.cardMstRecord.deckCost.ToString();
            attributeImage.sprite = SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetAttributeImage( (CardAttribute)cardMstModel.cardMstRecord.attribute );
            weaponImage.sprite = SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage( (CardDetailType)cardMstModel.cardMstRecord.cardDetailType );
        }
    }
}
