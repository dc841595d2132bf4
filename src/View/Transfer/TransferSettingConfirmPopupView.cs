/*
 * Confirmation popup that shows the transfer ID and password chosen on the setting screen. Show
 * stores the InitData, writes both values to the labels and then opens through DoShow.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using System;

namespace Alice.View.Transfer
{
    // 引き継ぎの設定時の確認用ポップアップ
    public class TransferSettingConfirmPopupView : PopupView
    {
        [SerializeField]
        [Header("ID")]
        private Text transferIdValueText; // ID設定欄値

        [SerializeField]
        [Header("パスワード")]
        private Text transferPassValueText; // パスワード設定欄値

        /// <summary>
        /// Holds the data from the most recent Show.
        /// </summary>
        private TransferSettingConfirmPopupView.InitData initData;

        public class InitData
        {
            public string idStr = null;
            public string passwordStr = null;
            public InitData(string idStr, string passwordStr)
            {
                this.idStr = idStr;
                this.passwordStr = passwordStr;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns without opening the popup.
            if (data == null)
            {
                return;
            }

            this.initData = data as TransferSettingConfirmPopupView.InitData;
            SetTransferSettingView(this.initData.idStr, this.initData.passwordStr);
            base.DoShow(container, action);
        }

        // このポップの表示
        public void SetTransferSettingView(string transferIdValueString, string transferPassValueString)
        {
            // If either value is null or empty, it logs an error and writes neither, leaving the
            // previous label text, and Show still opens the popup.
            if (String.IsNullOrEmpty(transferIdValueString) || String.IsNullOrEmpty(transferPassValueString))
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            this.transferIdValueText.text = transferIdValueString;
            this.transferPassValueText.text = transferPassValueString;
        }
    }
}
