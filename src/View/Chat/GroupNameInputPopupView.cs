/*
 * Shows a popup where a group name is entered and hands that name to the chat controller. Show
 * copies the user id list, an optional existing room name, the description and a target Text out
 * of a GroupNameInputData before the base popup appears. SendNameInput later sends the field text
 * together with those saved values to the controller through Unity's event system.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Chat;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Chat
{
    /// <summary>
    /// グループ名入力ポップアップ画面の「Viewクラス」です。
    /// </summary>
    public class GroupNameInputPopupView : Common.PopupView
    {
        /// <summary>
        /// グループ名を入力するためのテキストフィールドです。
        /// </summary>
        [SerializeField]
        InputField groupNameValueInput;

        /// <summary>
        /// グループ名の説明に関するテキストです。
        /// </summary>
        [SerializeField]
        Text descriptionText;

        /// <summary>
        /// Set in Show and read in SendNameInput, so Show must run before the send button is used.
        /// </summary>
        List<int> userIdList;
        Text groupNameText;

        /// <summary>
        /// ポップアップを表示します。
        /// </summary>
        /// <typeparam name="T">データクラス</typeparam>
        /// <param name="container">生成したViewの親となるTransformです。</param>
        /// <param name="data">ポップアップ画面に表示するデータです。</param>
        /// <param name="action">ポップアップが閉じたら実行するアクションです。</param>
        public override void Show<T>(Transform container, T data, System.Action action)
        {
            // Callers must pass a GroupNameInputData; the cast goes through object because a
            // generic T cannot be converted to the class directly.
            var groupNameInputData = (object)data as GroupNameInputData;
            userIdList = groupNameInputData.userIdList;
            // When roomName is null the field keeps whatever text it already holds, so a new group
            // starts from that text rather than from an empty string.
            if (groupNameInputData.roomName != null)
            {
                groupNameValueInput.text = groupNameInputData.roomName;
            }

            descriptionText.text = groupNameInputData.description;
            groupNameText = groupNameInputData.groupNameText;
            // Runs after the fields are filled, so the popup is populated by the time it is shown.
            base.Show(container, data, action);
        }

        /// <summary>
        /// 送信を押す時の処理です。
        /// </summary>
        public void SendNameInput()
        {
            // Dispatches to the controller on BaseController.Instance's GameObject, passing the
            // Text reference so the controller can update that label.
            ExecuteEvents.Execute<INormalChatEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (controller, eventData) => controller.OnSendNameInput(this, groupNameValueInput.text, userIdList, groupNameText));
        }

        /// <summary>
        /// サブポップアップを閉じる時の処理です。
        /// </summary>
        public void HideSubPopup()
        {
            // Closing is also left to the controller, which receives this popup as the one to
            // hide.
            ExecuteEvents.Execute<INormalChatEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (controller, eventData) => controller.OnHideSubPopup(this));
        }

        /// <summary>
        /// グループ名編集終了時の処理です。
        /// </summary>
        public void GroupNameOnEndEdit()
        {
            // For example, "  Team A  " becomes "Team A" when editing ends.
            groupNameValueInput.text = groupNameValueInput.text.Trim();
        }
    }
}
