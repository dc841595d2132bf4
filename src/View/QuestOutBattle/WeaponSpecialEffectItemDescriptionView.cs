/*
 * Fills the header of a weapon bonus item from a card master model. It sets the card name and two
 * sprites, the attribute and the detail type. The sprites are looked up on the
 * LocalImageAssetProvider singleton by casting the record's integer fields to their enums.
 */
using Alice.AssetBundle.Common;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.QuestOutBattle
{
    public class WeaponSpecialEffectItemDescriptionView : MonoBehaviour
    {
        [SerializeField]
        private Image attributeImage = default;
        [SerializeField]
        private Image weaponTypeImage = default;
        [SerializeField]
        private Text cardNameText = default;

        public void SetUI(CardMstModel cardMstModel)
        {
            cardNameText.text = cardMstModel.Name;
            attributeImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetAttributeImage((CardAttribute)cardMstModel.cardMstRecord.attribute);
            weaponTypeImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage((CardDetailType)cardMstModel.cardMstRecord.cardDetailType);
        }
    }
}
