/*
 * Message post form that gives callers the typed text and keeps the input-side UI in step. It
 * shows a character counter and a pair of send buttons where exactly one is active. It can also
 * show a reply-target name, and it brings back the placeholder when the field is left empty. Each
 * public method works on its own and relies on the serialized references being set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.MessagePost
{
    /// <summary>
    /// 掲示板メッセージ投稿メインViewのFacadeクラス.
    /// </summary>
    public class BbsMessagePostMainViewFacade : MonoBehaviour
    {
        [SerializeField] private InputField threadDescriptionInputField;

        [SerializeField] private Text threadDescriptionCounterText;

        [SerializeField] private Text playerName;

        [SerializeField] private GameObject enableSendButton;
        [SerializeField] private GameObject disableSendButton;
        [SerializeField] private GameObject replayNameArea;

        /// <summary>
        /// テキストエリアからテキストを取得.
        /// </summary>
        /// <returns></returns>
        public string GetDescription()
        {
            return threadDescriptionInputField.text;
        }

        /// <summary>
        /// プレイヤー返信UIの設定
        /// </summary>
        /// <param name="playerName">返信先のプレイヤー名</param>
        public void SetReplyNameArea(bool isActive, string playerName)
        {
            // The reply target name is written only when the area is shown; hiding it leaves the
            // old text in place.
            if (isActive)
            {
                replayNameArea.SetActive(isActive);
                this.playerName.text = playerName;
            }
            else
            {
                replayNameArea.SetActive(isActive);
            }
        }

        public void OnDescriptionInputSelected()
        {
            // Anchor at 0 plus MoveTextEnd with shift extends the selection to the end, so the
            // whole text is selected on focus.
            threadDescriptionInputField.selectionFocusPosition = threadDescriptionInputField.selectionAnchorPosition = 0;
            threadDescriptionInputField.MoveTextEnd(true);

            // Looks among direct children for one whose name ends in Caret and sets its vertical
            // position to 12, keeping x; if there is none, nothing moves.
            var caret = threadDescriptionInputField.transform.Cast<Transform>().FirstOrDefault(child => child.name.EndsWith("Caret"));
            if (caret != null)
            {
                var caretRect = caret.GetComponent<RectTransform>();
                caretRect.anchoredPosition = new Vector2(caretRect.anchoredPosition.x, 12);
            }
        }

        public void OnDescriptionInputChanged()
        {
            // Counts characters with LINQ, so the label reads current over the field's limit, for
            // example 5 / 140 when the limit is 140.
            var max = threadDescriptionInputField.characterLimit;
            var cur = threadDescriptionInputField.text.Count();
            threadDescriptionCounterText.text = string.Format("{0} / {1}", cur, max);
        }

        public void ValueChange(string text)
        {
            // Only an exactly empty string shows the disabled send button; any other text, even
            // spaces, enables sending.
            if (text == string.Empty)
            {
                enableSendButton.SetActive(false);
                disableSendButton.SetActive(true);
            }
            else
            {
                enableSendButton.SetActive(true);
                disableSendButton.SetActive(false);
            }
        }

        public void OnDescriptionInputEnded()
        {
            // Turns the placeholder back on when the field was left with no characters.
            if (threadDescriptionInputField.text.Count() <= 0)
            {
                var placeholder = threadDescriptionInputField.placeholder as Text;
                placeholder.enabled = true;
            }
        }
    }
}
