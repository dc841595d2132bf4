/*
 * Drives the sale panel's display. It switches between an enabled and a disabled sell-button
 * object, shows held and to-be-gained gold and medal amounts as given strings, and shows the
 * selection count out of 20. Each setter logs an error and returns on invalid input, so the
 * previous text stays on screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardSale
{
    public class CardSaleMaterial : MonoBehaviour
    {
        [SerializeField]
        private GameObject cardSaleEnableButton;
        [SerializeField]
        private GameObject cardSaleDisableButton;
        [SerializeField]
        private Text goldValueText;
        [SerializeField]
        private Text getGoldValueText;
        [SerializeField]
        private Text medalValueText;
        [SerializeField]
        private Text getMedalValueText;
        [SerializeField]
        private Text selectCountValueText;

        /// <summary>
        /// Puts the panel back to its no-selection look: the disabled button shows, and the gain
        /// and count texts read "0". The held gold and medal texts are left as they are.
        /// </summary>
        public void OnSelectResetButton()
        {
            cardSaleEnableButton.SetActive(false);
            cardSaleDisableButton.SetActive(true);

            getGoldValueText.text = "0";
            getMedalValueText.text = "0";
            selectCountValueText.text = "0";
        }

        /// <summary>
        /// Negative values are rejected, but zero is accepted. The limit is written into the text,
        /// not checked: 3 becomes "3/20" and 25 becomes "25/20".
        /// </summary>
        public void SetSelectCountValueText(int selectCountValue)
        {
            if(selectCountValue < 0)
            {
                Debug.LogError("選択素材値が存在しない", this);
                return;
            }
            selectCountValueText.text = selectCountValue + "/20";
        }

        /// <summary>
        /// Exactly one of the two button objects is active after this call.
        /// </summary>
        public void SetCardSaleButton(bool isCardSale)
        {
            cardSaleEnableButton.SetActive(isCardSale);
            cardSaleDisableButton.SetActive(!isCardSale);
        }

        /// <summary>
        /// Only null is rejected. An empty string is written as-is.
        /// </summary>
        public void SetGoldValueText(string coinValueString)
        {
            if(coinValueString == null)
            {
                Debug.LogError("所持コイン値が存在しない", this);
                return;
            }
            goldValueText.text = coinValueString;
        }

        public void SetGetGoldValueText(string getGoldValueString)
        {
            if(getGoldValueString == null)
            {
                Debug.LogError("獲得コイン値が存在しない", this);
                return;
            }
            getGoldValueText.text = getGoldValueString;
        }

        public void SetMedalValueText(string medalValueString)
        {
            if(medalValueString == null)
            {
                Debug.LogError("所持メダル値が存在しない", this);
                return;
            }
            medalValueText.text = medalValueString;
        }

        public void SetGetMedalValueText(string getMedalValueString)
        {
            if(getMedalValueString == null)
            {
                Debug.LogError("獲得メダル値が存在しない", this);
                return;
            }
            getMedalValueText.text = getMedalValueString;
        }
    }
}
