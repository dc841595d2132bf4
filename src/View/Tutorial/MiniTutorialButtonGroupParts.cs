/*
 * Sets up a two-button question bar for tutorials: the question text, the two button labels and,
 * for each button, a style index that picks the label colour, the label's Shadow colour and the
 * button sprite. Styles 0 and 1 each have their own colours and sprite; any other index keeps
 * white colours and the first sprite. TurnoffHidePopupComponent separately enables or disables the
 * HidePagePopupButton component on each button image.
 */
namespace Alice.View.Tutorial
{
    using Common;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class MiniTutorialButtonGroupParts : MonoBehaviour
    {
        #region SerializeField
        [SerializeField]
        private Text questionText;

        [SerializeField]
        private Text AButtonText;

        [SerializeField]
        private Text BButtonText;

        [SerializeField]
        private Image AButtonImage;

        [SerializeField]
        private Image BButtonImage;

        /// <summary>
        /// Indexed by style, so entry 0 serves style 0 and entry 1 serves style 1; at least one
        /// sprite is always needed, and two when style 1 is used.
        /// </summary>
        [SerializeField]
        private List<Sprite> buttonSpriteList;
        #endregion

        #region Public Method
        /// <summary>
        /// ボタングループパーツUIセットアップ
        /// </summary>
        /// <param name="questionText"></param>
        /// <param name="AButtonText"></param>
        /// <param name="BButtonText"></param>
        /// <param name="AButtonSpriteIndex"></param>
        /// <param name="BButtonSpriteIndex"></param>
        public void SetUpButtonGroupParts(string questionText = "", string AButtonText = "OK", string BButtonText = "Cancal",
                                          int AButtonSpriteIndex = 0, int BButtonSpriteIndex = 1)
        {
            // Every call overwrites all three texts, so an omitted argument resets its text to the
            // default instead of keeping an earlier value.
            this.questionText.text = questionText;
            this.AButtonText.text = AButtonText;
            this.BButtonText.text = BButtonText;
            this.AButtonText.color = GetTextColor(AButtonSpriteIndex);
            this.BButtonText.color = GetTextColor(BButtonSpriteIndex);
            // Each label object must carry a Shadow component; otherwise GetComponent returns null
            // and this line throws.
            this.AButtonText.GetComponent<Shadow>().effectColor = GetTextShadowColor(AButtonSpriteIndex);
            this.BButtonText.GetComponent<Shadow>().effectColor = GetTextShadowColor(BButtonSpriteIndex);
            AButtonImage.sprite = GetButtonSprite(AButtonSpriteIndex);
            BButtonImage.sprite = GetButtonSprite(BButtonSpriteIndex);
        }

        /// <summary>
        /// テキストの色を決める
        /// </summary>
        /// <param name="buttonSpriteIndex"></param>
        private Color GetTextColor(int buttonSpriteIndex)
        {
            // Starts white, so any style other than 0 or 1 returns white.
            Color color = Color.white;

            if (buttonSpriteIndex == 0)
            {
                ColorUtility.TryParseHtmlString("#FFFFFFFF", out color);
            }
            else if (buttonSpriteIndex == 1)
            {
                ColorUtility.TryParseHtmlString("#382F28FF", out color);
            }

            return color;
        }

        /// <summary>
        /// テキストの影の色を決める
        /// </summary>
        /// <param name="buttonSpriteIndex"></param>
        private Color GetTextShadowColor(int buttonSpriteIndex)
        {
            Color color = Color.white;

            if (buttonSpriteIndex == 0)
            {
                ColorUtility.TryParseHtmlString("#500B09FF", out color);
            }
            else if (buttonSpriteIndex == 1)
            {
                ColorUtility.TryParseHtmlString("#FFFFFF7F", out color);
            }

            return color;
        }

        /// <summary>
        /// ボタンの画像を決める
        /// </summary>
        /// <param name="buttonSpriteIndex"></param>
        private Sprite GetButtonSprite(int buttonSpriteIndex)
        {
            // Defaults to the first sprite; only indices 0 and 1 are looked up directly, so an
            // index of 5, for example, still shows buttonSpriteList[0].
            Sprite sprite = buttonSpriteList[0];

            if (buttonSpriteIndex == 0 || buttonSpriteIndex == 1)
            {
                sprite = buttonSpriteList[buttonSpriteIndex];
            }

            return sprite;
        }

        /// <summary>
        /// HidePagePopupボタンコンポーネントのオンオフ
        /// </summary>
        /// <param name="AButtonFlg"></param>
        /// <param name="BButtonFlg"></param>
        public void TurnoffHidePopupComponent(bool AButtonFlg = false, bool BButtonFlg = false)
        {
            // Both flags default to false, so a call with no arguments disables the component on
            // both buttons. Each image must have a HidePagePopupButton component.
            AButtonImage.GetComponent<HidePagePopupButton>().enabled = AButtonFlg;
            BButtonImage.GetComponent<HidePagePopupButton>().enabled = BButtonFlg;
        }
        #endregion


    }
}
