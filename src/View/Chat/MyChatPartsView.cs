/*
 * Fills a right-side chat bubble for the player's own message: it stores the message id, shows the
 * creation time as hours and minutes, and passes the type, stamp and data to the base class's text
 * setup.
 */
using Aries.Chat;
using Alice.Model.Chat;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Chat
{
    /// <summary>
    /// 誰でもチャットの右側（自分の発言箇所）に表示するパーツの「Viewクラス」です。
    /// </summary>
    public class MyChatPartsView : BaseChatPartsView
    {
        /// <summary>
        /// 発言内容の最終更新時間を表示するテキストです。
        /// </summary>
        [SerializeField]
        private Text updateTimeValueText;

        /// <summary>
        /// 発言内容をセットします。
        /// </summary>
        /// <param name="message">メッセージデータ</param>
        /// <param name="stampModel">スタンプのモデル</param>
        public void Init(Message message, ChatStampMstModel stampModel)
        {
            // messageId is declared in BaseChatPartsView.
            messageId = message.messageId;
            SetLastUpdateTime(message.createdTime);
            // The raw messageType value is cast to MessageType for the base method.
            SetMessageText((MessageType)message.messageType, stampModel, message.data);
        }

        /// <summary>
        /// 発言内容の最終更新時間をセットします。
        /// </summary>
        /// <param name="updateTimeValueString">発言内容最終更新時間の文字列</param>
        private void SetLastUpdateTime(System.DateTime updateTimeValueString)
        {
            // The 24-hour format drops the date; for example, a message created at 2:05 PM shows
            // "14:05".
            updateTimeValueText.text = updateTimeValueString.ToString("HH:mm");
        }
    }
}
