/*
 * Fills one card row in the rate list. SetUI finds the card's master data by the record's objectId
 * and shows its attribute icon (weapons only), detail-type icon, name and truncated rate. The rate
 * is coloured, and given an icon, when the record is a limited rate-up. For rows tied to a
 * character, SetJobUI stores that character for the detail button and loads its icon in the
 * background.
 */
using Alice.AssetBundle.Common;
using Alice.Config;
using Alice.Data.Gacha;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Gacha;
using UnityEngine;
using UnityEngine.UI;
using Aries.Coroutines;
using RenvaNix.Core.Common;
using Alice.AssetBundle.Character;
using System.Linq;

namespace Alice.View.Gacha
{
    public class GachaRateCardView : MonoBehaviour
    {
        /// <summary>
        /// The rate is shown as a percentage string, e.g. 0.5 becomes "0.5%".
        /// </summary>
        const string limitedRateStr = "{0}%";

        [SerializeField]
        Image attributeIconImage = null;
        [SerializeField]
        Image cardDetailIconImage = null;
        [SerializeField]
        Text cardNameText = null;
        [SerializeField]
        Text limitedRateText = null;
        [SerializeField]
        Image limitedRateIconImage = null;

        [SerializeField]
        Image jobIconImage = null;

        /// <summary>
        /// Null unless SetJobUI found a matching character; GachaRateJobDetailButton reads it on
        /// click and press.
        /// </summary>
        public CharacterModel CharacterModel { get { return characterModel; } }
        CharacterModel characterModel;

        public void SetUI(GachaObjectRateListDataRecord record, GachaMstContainer gachaMstContainer, bool isArt)
        {
            // The card with the record's objectId must be present: its fields are read below
            // without a null check.
            var cardModel = gachaMstContainer.CardMstModelList.FirstOrDefault(item => item.cardMstRecord.cardMstId == record.objectId);

            // Art cards have no attribute, so the attribute icon is hidden instead of given a
            // sprite.
            if (isArt)
            {
                attributeIconImage.gameObject.SetActive(false);
            }
            else
            {
                attributeIconImage.sprite
                    = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetAttributeImage((CardAttribute)cardModel.cardMstRecord.attribute);
            }
            cardDetailIconImage.sprite
                = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeSmallImage((CardDetailType)cardModel.cardMstRecord.cardDetailType);

            cardNameText.text = cardModel.Name;
            // TruncateRarity cuts the rate to three decimals without rounding, so 1.23456 is shown
            // as "1.234%".
            limitedRateText.text = string.Format(limitedRateStr, GachaRateDetailPopupView.TruncateRarity(record.displayRate));
            // A zero isLimitedRateUp means a normal rate shown in dark brown; any other value
            // marks a rate-up shown in red.
            limitedRateText.color = record.isLimitedRateUp == 0 ? ViewDefine.labelDarkBrownColor : ViewDefine.labelRedColor;

            // The rate-up sprite is only assigned here; a row without rate-up keeps whatever
            // sprite the prefab has.
            if (record.isLimitedRateUp != 0)
            {
                limitedRateIconImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetGachaRateUpImage();
            }
        }

        public void SetJobUI(int characterMstId, GachaMstContainer gachaMstContainer)
        {
            var characterModel = gachaMstContainer.CharacterModelList.FirstOrDefault(item => item.CharacterMstId == characterMstId);

            // If no character matches, the view is left untouched and CharacterModel keeps its
            // previous value.
            if (object.ReferenceEquals(null, characterModel)) { return; }

            this.characterModel = characterModel;

            // The icon image may be unassigned on a prefab, in which case only the character is
            // stored.
            if(jobIconImage != null)
            {
                // Loads the icon as a coroutine; the sprite is assigned in the callback when
                // loading completes.
                AriesCoroutine.Process(
                    CharacterAssetLoader.Instance.LoadCharacterIconSprite(
                        characterModel,
                        (res) =>
                        {
                            jobIconImage.sprite = res;
                        }), null);

                // The icon object is activated at once, before the sprite has necessarily arrived.
                jobIconImage.gameObject.SetActive(true);
            }
        }
    }
}
