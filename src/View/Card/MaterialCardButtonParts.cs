/*
 * Material-only toggle of the card filter popup. CardType holds MaterialOnlyType while the toggle
 * is on and 0 while it is off. SetMaterialCardButton and the reset set the value and then move the
 * toggle to match. Changes made by the user go through the toggle listener, which, when the toggle
 * turns on, asks the parent popup to clear the other filters.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    /// <summary>
    /// 素材のみ絞り込み (CardType is the model's refineCardType: MergeMaterial for material cards only, 0 off)
    /// </summary>
    public class MaterialCardButtonParts : MonoBehaviour
    {
        public const int MaterialOnlyType = (int)CardRefineCardType.MergeMaterial;

        /// <summary>
        /// 素材のみボタン
        /// </summary>
        [SerializeField]
        private Toggle materialToggle;

        private bool isSetting;

        public int CardType { get; private set; }

        /// <summary>
        /// The listener is added once and also fires when code sets isOn; the isSetting flag tells
        /// those cases apart.
        /// </summary>
        void Awake()
        {
            if (materialToggle != null)
            {
                materialToggle.onValueChanged.AddListener(OnSetMaterialButton);
            }
        }

        public void SetMaterialCardButton(int refineCardType)
        {
            CardType = refineCardType;
            UpdateButton();
        }

        /// <summary>
        /// 解除
        /// </summary>
        public void OnSetAllResetButton()
        {
            SetMaterialCardButton(0);
        }

        /// <summary>
        /// Material-only on clears every other filter of the popup.
        /// </summary>
        private void OnSetMaterialButton(bool isOn)
        {
            if (isSetting)
            {
                return;
            }
            // Turning the toggle off only zeroes CardType; the popup is told only when it turns
            // on.
            CardType = isOn ? MaterialOnlyType : 0;
            if (isOn)
            {
                CardRefinePopupParts cardRefinePopupParts = GetComponentInParent<CardRefinePopupParts>();
                if (cardRefinePopupParts != null)
                {
                    cardRefinePopupParts.SetIsOnlyMaterial(true);
                }
            }
        }

        private void UpdateButton()
        {
            if (materialToggle == null)
            {
                return;
            }
            // The flag makes OnSetMaterialButton return early for this assignment, so a
            // code-driven update never changes the popup's other filters.
            isSetting = true;
            materialToggle.isOn = CardType == MaterialOnlyType;
            isSetting = false;
        }
    }
}
