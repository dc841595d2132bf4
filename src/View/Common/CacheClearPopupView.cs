/*
 * Two-state cache-clear popup. Show resets it to the warning state, with the cancel and clear
 * buttons visible and the return button hidden, and then lets PopupView display it.
 * UpdatePopupAfterClearCache replaces the message and leaves only the return button. Because Show
 * always resets, reopening the popup after a finished clear starts again from the warning.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Common
{   
    /// <summary>
    /// キャッシュクリアのポップアップView
    /// </summary>
    public class CacheClearPopupView : PopupView
    {
        /// <summary>
        /// InitData has no fields, and Show never reads data itself; it only passes it on to the
        /// base class.
        /// </summary>
        public class InitData { }

        /// <summary> 警告文 </summary>
        private const string cacheClearWarningMessage = "要刪除暫存檔嗎？\n刪除暫存檔後將回到標題畫面。";

        /// <summary> 削除後文 </summary>
        private const string cacheClearMessage = "已刪除暫存檔。\n移動至標題畫面。";

        [SerializeField] private Text messageText;
        [SerializeField] private Button cancelButton;
        [SerializeField] private Button clearButton;
        [SerializeField] private Button returnButton;

        public override void Show<T>(Transform container, T data, Action action)
        {
            messageText.text = cacheClearWarningMessage;
            cancelButton.gameObject.SetActive(true);
            clearButton.gameObject.SetActive(true);
            returnButton.gameObject.SetActive(false);

            base.Show(container, data, action);
        }

        /// <summary>
        /// キャッシュの削除が完了した時に呼ばれる処理
        /// </summary>
        public void UpdatePopupAfterClearCache()
        {
            messageText.text = cacheClearMessage;
            cancelButton.gameObject.SetActive(false);
            clearButton.gameObject.SetActive(false);
            returnButton.gameObject.SetActive(true);
        }
        
    }
}
