/*
 * Speech balloon for the mini tutorial. It can show a line at once, type it out one character at a
 * time, or be dimmed once a newer balloon appears.
 */
namespace Alice.View.Tutorial
{
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;

    public class SpeechBallonView : MonoBehaviour
    {
        [SerializeField]
        private Image backGroundImage;

        [SerializeField]
        private Text conversationText;

        [SerializeField]
        private GameObject arrow;

        /// <summary>
        /// 會話テキストを一括で表示
        /// </summary>
        public void SetUI(string conversation)
        {
            conversationText.text = conversation;
        }

        /// <summary>
        /// 會話を始めるコルーチン
        /// </summary>
        /// <param name="conversation"></param>
        /// <param name="onFinish"></param>
        /// <returns></returns>
        public IEnumerator PlayTheConversation(string conversation, Action onFinish)
        {
            // Appends one character every 0.1 seconds, then waits 0.5 seconds and calls onFinish;
            // for example, a three-character line finishes about 0.8 seconds after starting.
            conversationText.text = string.Empty;
            int conversationLength = conversation.Length;

            int counter = 0;

            foreach (var word in conversation)
            {
                yield return new WaitForSeconds(0.1f);
                conversationText.text += word;
                counter++;
            }

            // The loop counts every character, so this check passes whenever the loop ends; an
            // empty line goes straight to the 0.5-second wait. If the coroutine is stopped early,
            // onFinish is never called.
            if (counter >= conversationLength)
            {
                yield return new WaitForSeconds(0.5f);
                onFinish();
            }
        }

        /// <summary>
        /// 残りの画像を暗くさせる
        /// </summary>
        public void ToMakeViewDark()
        {
            // Recolours the background and the text; the arrow is optional and is hidden only when
            // assigned.
            Color setColor;
            ColorUtility.TryParseHtmlString("#616161FF", out setColor);
            backGroundImage.color = setColor;

            Color setTextColor;
            ColorUtility.TryParseHtmlString("#433F3CFF", out setTextColor);
            conversationText.color = setTextColor;

            if (arrow != null)
            {
                arrow.SetActive(false);
            }
        }

    }
}
