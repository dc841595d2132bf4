/*
 * Popup for entering the transfer ID and password that delegates checks and error labels to a
 * TransferCommonView. Each time it is enabled, the error labels are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Transfer
{
    // 引き継ぎのId・パスワードの入力時に表示されるポップ共通Class
    public class TransferInputPopupParts : PopupView
    {
        [SerializeField]
        private TransferCommonView transferCommonView;
        
        public void OnEnable()
        {
            this.transferCommonView.ResetErrorLabel();
        }

        // 各ボタンに対するエラー表示
        public void SetTransferErrorView(TransferCommonView.TransferErrorCode code, string message)
        {
            // Only the two forbidden-pattern codes are routed; any other code is ignored here.
            if (code == TransferCommonView.TransferErrorCode.ForbiddenPatternIdError)
            {
                this.transferCommonView.SetTransferIdErrorView(code, message);
            }
            else if (code == TransferCommonView.TransferErrorCode.ForbiddenPatternPasswordError)
            {
                this.transferCommonView.SetTransferPasswordErrorView(code, message);
            }
        }

        public bool CheckInputFields(ref string account, ref string password)
        {
            // Uses the input rule, so an empty password is accepted.
            return this.transferCommonView.CheckInputIdInputField(ref account, ref password);
        }

        /// <summary>
        /// Has no fields; it only serves as the data type handed to Show.
        /// </summary>
        public class InitialData
        {
            public InitialData()
            {
            }
        }
    }
}
