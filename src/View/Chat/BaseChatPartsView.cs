/*
 * Base view for one chat entry. A subclass sets messageId and calls SetMessageText, which shows
 * either the stamp image or the text part depending on the MessageType. A stamp sprite loads
 * asynchronously through ChatAssetLoader in a coroutine on this component and is assigned when it
 * arrives, so the image is visible before its sprite is set.
 */
using Alice.AssetBundle.Chat;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Chat
{
    /// <summary>
    /// チャットコメント部品親クラス
    /// </summary>
    public class BaseChatPartsView : MonoBehaviour
    {
        /// <summary>
        /// メッセージコンポーネント
        /// </summary>
        [SerializeField]
        private GameObject messageParts;

        /// <summary>
        /// スタンプコンポーネント
        /// </summary>
        [SerializeField]
        private Image stampImage;

        /// <summary>
        /// 通常メッセージコンポーネント
        /// </summary>
        [SerializeField]
        private Text messageValueText;

        /// <summary>
        /// メッセージID
        /// </summary>
        protected int messageId;

        /// <summary>
        /// メッセージID(getter)
        /// </summary>
        public int MessageId
        {
            get { return this.messageId; }
        }

        /// <summary>
        /// 通常メッセージを設定する
        /// </summary>
        /// <param name="messageValueString">メッセージ</param>
        protected void SetMessageText(MessageType messageType, Model.Chat.ChatStampMstModel stampModel, string messageValueString)
        {
            // A MessageType without a case here leaves the visibility of both parts unchanged.
            switch (messageType)
            {
                case MessageType.Stamp://スタンプ
                    this.messageParts.SetActive(false);
                    this.stampImage.gameObject.SetActive(true);
                    // For stamps the text argument is ignored, and the sprite is applied only when
                    // the loader calls back.
                    StartCoroutine(AriesSingleton<ChatAssetLoader>.Instance.LoadStampSprite(stampModel, (x) =>
                    {
                        this.stampImage.sprite = x;
                    }));
                    break;
                case MessageType.Message://メッセージ
                    this.messageParts.SetActive(true);
                    this.stampImage.gameObject.SetActive(false);
                    this.messageValueText.text = messageValueString;
                    break;
                // Fixed messages are shown in the same way as normal messages, using the given
                // text.
                case MessageType.Fixed:
                    this.messageParts.SetActive(true);
                    this.stampImage.gameObject.SetActive(false);
                    this.messageValueText.text = messageValueString;
                    break;
            }
        }
    }
}
