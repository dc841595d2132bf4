/*
 * Binds the chat fixed-message input fields to their stored messages. Init fills the field at
 * index id - 1 for each record's master id, which counts from 1. SetFixedMessage maps an edited
 * field back through the same offset to its data id and sends both to the controller through an
 * IChatFixedMessageEventHandler event. Init must run first, because SetFixedMessage searches the
 * data it stored.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Option;
using Alice.Model.Chat;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Option
{
    /// <summary>
    /// オプション画面で、チャットの定型文を登録する際のView
    /// </summary>
    public class ChatFixedMessageView : MonoBehaviour
    {
        /// <summary> 定型文の入力フィールドのリスト </summary>
        [SerializeField] private List<InputField> fixedMessageInputFieldList;
        /// <summary> 全ての定型文メッセージの配列 </summary>
        private IEnumerable<ChatFixedMessageDataModel> fixedMessageDataItr;

        /// <summary>
        /// チャット定型文のセットアップをする
        /// </summary>
        /// <param name="fixedMessageDataItr">Fixed message data itr.</param>
        public void Init(IEnumerable<ChatFixedMessageDataModel> fixedMessageDataItr)
        {
            this.fixedMessageDataItr = fixedMessageDataItr;
            fixedMessageDataItr.ForEach(x =>
            {
                // 入力フィールドの配列番号と、チャット定型文IDはイコールではないので、合わせてから代入
                fixedMessageInputFieldList[x.chatFixedMessageData.chatFixedMessageMstId - 1].text = x.chatFixedMessageData.fixedMessage;
            });
        }

        /// <summary>
        /// オプション画面で入力フィールドのEndEditが通知された際に、
        /// 定型文を登録する処理を呼び出す
        /// </summary>
        /// <param name="inputField">inputField.</param>
        public void SetFixedMessage(InputField inputField)
        {
            // A field at list index 2 matches master id 3. If no record has that id,
            // FirstOrDefault returns null, and reading its data id throws.
            var chatFixedMessageDataId = fixedMessageDataItr.FirstOrDefault(x => x.chatFixedMessageData.chatFixedMessageMstId == fixedMessageInputFieldList.IndexOf(inputField) + 1).chatFixedMessageData.chatFixedMessageDataId;

            // The event targets BaseController's game object, so the IChatFixedMessageEventHandler
            // must be a component on that object.
            ExecuteEvents.Execute<IChatFixedMessageEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) =>
                {
                    controller.OnSetFixedMessage(inputField, chatFixedMessageDataId);
                });
        }
    }
}
