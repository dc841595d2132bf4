/*
 * Popup for editing the user comment: Show takes an InitialData, fills the input field and error
 * label from it, then opens through the base popup. Leading and trailing whitespace is trimmed
 * when editing ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Profile
{
    public class UserCommentEditPopupParts : PopupView
    {
        [SerializeField]
        private InputField userCommentInputField = null;
        [SerializeField]
        private Text errorMessage = null;
        private InitialData initialData = null;

        /**
		 * 初期表示
		 */
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns without calling base.Show, so the popup is not opened.
            if (data == null)
            {
                return;
            }

            // data must be an InitialData; any other type gives null here.
            this.initialData = data as InitialData;

            this.SetErrorMessage(this.initialData.errorMessage);
            this.userCommentInputField.text = this.initialData.userComment;

            base.Show(container, action);
        }

        /**
		 * エラーメッセージの設定
		 */
        public void SetErrorMessage(string errorMessage)
        {
            // The label is shown only for a non-empty message, so the default "" keeps it hidden.
            this.errorMessage.gameObject.SetActive(!string.IsNullOrEmpty(errorMessage));
            this.errorMessage.text = errorMessage;
        }

        /**
		 * ユーザーコメント編集 エンドエディット時の処理
		 */
        public void UserCommentOnEndEdit()
        {
            // Trim drops leading and trailing whitespace, so "  hello " becomes "hello"; inner
            // spaces stay.
            this.userCommentInputField.text = this.userCommentInputField.text.Trim();
        }

        public class InitialData
        {
            public string userComment;
            public string errorMessage;

            /// <summary>
            /// errorMessage defaults to an empty string, which keeps the error label hidden.
            /// </summary>
            public InitialData(string userComment, string errorMessage = "")
            {
                this.userComment = userComment;
                this.errorMessage = errorMessage;
            }
        }
    }
}
