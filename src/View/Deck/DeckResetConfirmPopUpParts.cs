/*
 * Confirmation popup for a deck reset. Show reads an InitData, shows the front or back detail part
 * according to isFront, and puts the OK and cancel actions on the two buttons. It then hands the
 * same arguments to the base Show.
 */
using System;
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// デッキリセット確認ポップアップパーツ.
    /// </summary>
    public class DeckResetConfirmPopUpParts : Common.PopupView
    {
        // 表面.
        [SerializeField]
        private GameObject frontCardDetailTypeParts;

        // 裏面.
        [SerializeField]
        private GameObject backCardDetailTypeParts;

        // OKボタン.
        [SerializeField]
        private Common.HidePagePopupButton okButton;

        // キャンセルボタン.
        [SerializeField]
        private Common.HidePagePopupButton cancelButton;

        /// <summary>
        /// 初期化パラメータ.
        /// </summary>
        public class InitData
        {
            /// <summary>
            /// 表面フラグ.
            /// </summary>
            public bool isFront;

            /// <summary>
            /// OKボタンアクション.
            /// </summary>
            public Action okAction;

            /// <summary>
            /// キャンセルボタンアクション.
            /// </summary>
            public Action cancelButton;
        }

        /// <summary>
        /// 表示.
        /// </summary>
        /// <typeparam name="T">パラメータ型.</typeparam>
        /// <param name="container">表示エリアオブジェ.</param>
        /// <param name="data">パラメータ.</param>
        /// <param name="action">終了時アクション.</param>
        public override void Show<T>(Transform container, T data, Action action)
        {
            // There is no null check here, so a null argument or a non-InitData argument makes the
            // next line throw.
            var genericType = (object)data as InitData;

            // The two parts get opposite values, so exactly one face is visible.
            frontCardDetailTypeParts.SetActive(genericType.isFront);
            backCardDetailTypeParts.SetActive(!genericType.isFront);
            // The actions are set before base.Show, so both buttons are wired by the time the
            // popup appears.
            okButton.SetAction(genericType.okAction);
            // InitData's field named cancelButton holds the cancel Action, not a button.
            cancelButton.SetAction(genericType.cancelButton);

            // Passes the original data on unchanged to the base Show.
            base.Show(container, data, action);
        }
    }
}
