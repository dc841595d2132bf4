/*
 * Shows one entry in the weapon special effect list. SetUI writes the bonus title, fills the
 * description and content child views, places a card image, and sets a dark overlay according to
 * how the player holds the bonus card. The title, content and overlay are always set, while the
 * description and card image need a card master model. The overlay covers the entry and labels it
 * when the card is held but not in the deck, or not held at all.
 */
using Alice.Model.Card;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class WeaponSpecialEffectItemView : MonoBehaviour
    {
        private const string notEquippedStr = "未放入牌組中";
        private const string notInInventoryStr = "未持有";

        [SerializeField]
        private RectTransform weaponSpecialEffectItemCardViewRectTransform = default;
        [SerializeField]
        private Text effectTitleText = default;
        [SerializeField]
        private WeaponSpecialEffectItemDescriptionView weaponSpecialEffectItemDescriptionView = default;
        [SerializeField]
        private WeaponSpecialEffectItemContentView weaponSpecialEffectItemContentView = default;
        [SerializeField]
        private GameObject lastBottomEmptyLine = default;
        [SerializeField]
        private GameObject blackForegroundMask = default;
        [SerializeField]
        private Text blackForegroundText = default;
        [SerializeField]
        private ObjectPartView objectPartView = default;

        /// <summary>
        /// cardMstModel may be null when no master entry matched the bonus card, and the
        /// description and card image are then skipped.
        /// </summary>
        public void SetUI(QuestUnitCardBonusRewardModel model, CardMstModel cardMstModel, WeaponSpecialEffectPopupView.WeaponSpecialEffectState state)
        {
            effectTitleText.text = model.BonusTitle;
            if (cardMstModel != null)
            {
                weaponSpecialEffectItemDescriptionView.SetUI(cardMstModel);
            }
            weaponSpecialEffectItemContentView.SetUI(model);
            if (cardMstModel != null)
            {
                SetObjectView(cardMstModel);
            }
            SetState(state);
        }

        private void SetState(WeaponSpecialEffectPopupView.WeaponSpecialEffectState state)
        {
            switch (state)
            {
                case WeaponSpecialEffectPopupView.WeaponSpecialEffectState.InInventoryButNotEquipped:
                    // Held but not in the deck: both the mask and a label with the not-equipped
                    // text are shown.
                    blackForegroundText.text = notEquippedStr;
                    blackForegroundText.gameObject.SetActive(true);
                    blackForegroundMask.SetActive(true);
                    break;
                case WeaponSpecialEffectPopupView.WeaponSpecialEffectState.NotInInventory:
                    blackForegroundText.text = notInInventoryStr;
                    blackForegroundText.gameObject.SetActive(true);
                    blackForegroundMask.SetActive(true);
                    break;
                case WeaponSpecialEffectPopupView.WeaponSpecialEffectState.Equipped:
                    // Equipped clears and hides the label and removes the mask, so the entry is
                    // fully visible.
                    blackForegroundText.text = string.Empty;
                    blackForegroundText.gameObject.SetActive(false);
                    blackForegroundMask.SetActive(false);
                    break;
                default:
                    // Any other state, such as None, keeps the mask on but hides its label.
                    blackForegroundText.text = string.Empty;
                    blackForegroundText.gameObject.SetActive(false);
                    blackForegroundMask.SetActive(true);
                    break;
            }
        }

        private void SetObjectView(CardMstModel cardMstModel)
        {
            // The card image is set up with this card's master id, built at size M, and then
            // positioned on the card view rect.
            objectPartView.SetData(2, cardMstModel.CardMstId, 1);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
            objectPartView.SetPosition(weaponSpecialEffectItemCardViewRectTransform);
        }
    }
}
