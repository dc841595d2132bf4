/*
 * Name input popup for the tutorial: it cleans and limits the typed name, shows either the OK or
 * the other button, and swaps the angel text image the first time input happens.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Tutorial
{
    public class TutorialInputNamePopupParts : PopupView
    {
        [SerializeField]
        [Header("名前設定")]
        private InputField tutorialInputNameField;
        [SerializeField]
        [Header("入力エラー")]
        private Text tutorialInputNameErrorText;
        [SerializeField]
        [Header("OKボタン")]
        private GameObject okButton;
        [SerializeField]
        private GameObject offButton;
        [SerializeField]
        [Header("天使文字画像")]
        private GameObject tutorialAngelText001Image;
        [SerializeField]
        private GameObject tutorialAngelText002Image;
        private bool isInput;
        
        /// <summary>
        /// Input 入力文字数制限及び、文字数0で、okボタンがいないように設定
        /// </summary>
        public void SetTutorialInputNameInputButtonView()
        {
            //半角空白除く
            var reg = new Regex(@"[   ]", RegexOptions.IgnoreCase);
            // Removes the characters in the regex class before the length check, so spaces never
            // count toward the limit.
            tutorialInputNameField.text = reg.Replace(tutorialInputNameField.text, string.Empty);
            //文字数制限
            if (tutorialInputNameField.text.Length > 8)
            {
                // Keeps the first 8 characters, e.g. a 10-character entry "ABCDEFGHIJ" becomes
                // "ABCDEFGH".
                tutorialInputNameField.text = tutorialInputNameField.text.Substring(0, 8);
            }
            //OKボタン、NGボタン
            okButton.SetActive(tutorialInputNameField.text.Length != 0);
            offButton.SetActive(tutorialInputNameField.text.Length == 0);
        }

        public void SetTutorialAngelTextImageView()
        {
            if (!this.isInput)
            {
                tutorialAngelText001Image.SetActive(false);
                tutorialAngelText002Image.SetActive(true);
                this.isInput = true;
            }
        }
    }
}
