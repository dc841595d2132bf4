/*
 * Fills one deck card's UI: four Text fields for level, support level, cost and limit-break count,
 * five Image fields whose sprites are loaded by name from Resources, and several GameObjects that
 * are switched on or off. Start calls Initialize, which pushes a fixed set of values through every
 * setter, so the card shows content as soon as it enters the scene. Numeric setters reject zero or
 * negative values and image setters reject null or empty names; either way they log an error
 * against this component and leave the previous text or sprite in place. Besides Initialize, only
 * the image setters are public, so other code can change the artwork but not the numbers.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    /// <summary>
    /// Holds no state of its own beyond the serialized references below; every setter writes
    /// straight into one of them.
    /// </summary>
    public class DeckCardImageParts : MonoBehaviour
    {
        [SerializeField]
        private Image cardAttributeFrameBackgroundImage = null;

        [SerializeField]
        private Image cardImage = null;

        [SerializeField]
        private Image cardAttributeFrameImage = null;
        
        [SerializeField]
        private Image cardRarityImage = null;
        
        [SerializeField]
        private Image cardDetailTypeImage = null;
        
        [SerializeField]
        private Text cardLimitBreakValueText = null;

        [SerializeField]
        private GameObject selectedIcon = null;
        
        [SerializeField]
        private GameObject newIconImage = null;
        
        [SerializeField]
        private GameObject unSelectBackground = null;
        
        [SerializeField]
        private GameObject cardLevelBackground = null;
        
        [SerializeField]
        private Text cardLevelValueText = null;
        
        [SerializeField]
        private Text cardCostValueText = null;
        
        [SerializeField]
        private GameObject supportCardLevelBackground = null;
        
        [SerializeField]
        private Text supportCardLevelValueText = null;

        private void Start()
        {
            //仮の処理
            Initialize();
        }

        /// <summary>
        /// Each call writes a different field, so their order makes no difference, and every value
        /// passed here meets its setter's check, so none of these calls logs an error.
        /// </summary>
        public void Initialize()
        {
            // The "Lv:" prefix is added inside the setter, so 888 is shown as "Lv:888".
            SetSupportCardLevelValueNumText(888);
            SetSupportCardLevelBackground(false);
            SetCardCostValueNumText(88);
            SetCardLevelValueNumText(88);
            SetCardLevelBackground(false);
            SetUnSelectBackground(false);
            SetSelectedIcon(false);
            SetCardLimitBreakValueText(3);
            SetCardDetailTypeImage("CardDetailType001Image");
            SetCardRarityImage("Rarity02Image");
            SetCardAttributeFrameImage("CardAttributeFrame001Image");
            SetCardImage("ProtectiveSmall001DummyImage");
            SetCardAttributeFrameBackgroundImage("CardAttributeFrame001BackgroundImage");
        }
        
       

        /// <summary>
        /// Zero and negatives are refused. The error is logged with this component as its context
        /// object, so Unity can highlight it from the log entry, and the Text keeps whatever it
        /// showed before.
        /// </summary>
        private void SetSupportCardLevelValueNumText(int supportCardLevelValueNum)
        {
            if (supportCardLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            supportCardLevelValueText.text = "Lv:" + supportCardLevelValueNum;
        }


        private void SetSupportCardLevelBackground(bool isSupportCard) 
        {
            supportCardLevelBackground.SetActive(isSupportCard);
        }
        
        /// <summary>
        /// Unlike the level setters, cost gets no prefix, so 88 is shown as "88".
        /// </summary>
        private void SetCardCostValueNumText(int cardCostValueNum)
        {
            if (cardCostValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            
            cardCostValueText.text = cardCostValueNum.ToString();
        }
        
        private void SetCardLevelValueNumText(int cardLevelValueNum)
        {
            if (cardLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            
            cardLevelValueText.text = "Lv:" + cardLevelValueNum;
        }

        private void SetCardLevelBackground(bool isCardLevelBackground) 
        {
            cardLevelBackground.SetActive(isCardLevelBackground);
        }

        private void SetUnSelectBackground(bool isUnSelectBackground) 
        {
            unSelectBackground.SetActive(isUnSelectBackground);
        }

        private void SetSelectedIcon(bool isSelectedIcon) 
        {
            selectedIcon.SetActive(isSelectedIcon);
        }

        /// <summary>
        /// Limit break is written as a bare number, so 3 shows as "3"; 0 is refused like the other
        /// counts.
        /// </summary>
        private void SetCardLimitBreakValueText(int cardLimitBreakValueNum)
        {
            if (cardLimitBreakValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            cardLimitBreakValueText.text = cardLimitBreakValueNum.ToString();
        }
        
        /// <summary>
        /// The name is appended to the folder path, so "CardDetailType001Image" loads
        /// "Image/Alice/Common/Card/CardDetailType001Image". If no asset matches, Resources.Load
        /// returns null and the Image loses its sprite instead of keeping the old one.
        /// </summary>
        public void SetCardDetailTypeImage(string cardDetailTypeImageString)
        {
            if (string.IsNullOrEmpty(cardDetailTypeImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            cardDetailTypeImage.sprite = Resources.Load<Sprite>("Image/Alice/Common/Card/" + cardDetailTypeImageString);
        }
        
        public void SetCardRarityImage(string cardRarityImageString)
        {
            if (string.IsNullOrEmpty(cardRarityImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            cardRarityImage.sprite = Resources.Load<Sprite>("Image/Alice/Common/Card/" + cardRarityImageString);
        }
        
        public void SetCardAttributeFrameImage(string cardAttributeFrameImageString)
        {
            if (string.IsNullOrEmpty(cardAttributeFrameImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            cardAttributeFrameImage.sprite = Resources.Load<Sprite>("Image/Alice/Common/Card/" + cardAttributeFrameImageString);
        }
        
        /// <summary>
        /// Of the five image setters, this is the only one that reads from the Dummy folder; the
        /// other four use the Common/Card folder.
        /// </summary>
        public void SetCardImage(string cardImageString)
        {
            if (string.IsNullOrEmpty(cardImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            cardImage.sprite = Resources.Load<Sprite>("Image/Alice/Dummy/" + cardImageString);
        }
        
        public void SetCardAttributeFrameBackgroundImage(string cardAttributeFrameBackgroundImageString)
        {
            if (string.IsNullOrEmpty(cardAttributeFrameBackgroundImageString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            cardAttributeFrameBackgroundImage.sprite = Resources.Load<Sprite>("Image/Alice/Common/Card/"+cardAttributeFrameBackgroundImageString);
        }
    }
}
