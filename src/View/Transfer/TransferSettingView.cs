/*
 * Forwards everything the transfer-settings screen needs to one serialized TransferCommonView and
 * keeps no state of its own. Init clears the error labels. SetTransferErrorView sends each
 * forbidden-pattern error to the matching ID or password display. The two CheckInputFields
 * overloads check either both fields or only the password and return the common view's verdict.
 * SetId fills in the displayed account ID.
 */
namespace Alice.View.Transfer
{
    using Common;
    using UnityEngine;

    public class TransferSettingView : MonoBehaviour
    {
        #region SerializeField
        [SerializeField]
        private TransferCommonView transferCommonView;
        #endregion

        #region Public Method
        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            transferCommonView.ResetErrorLabel();
        }

        /// <summary>
        /// エラー表示
        /// </summary>
        /// <param name="code"></param>
        /// <param name="message"></param>
        public void SetTransferErrorView(TransferCommonView.TransferErrorCode code, string message)
        {
            // Only the two forbidden-pattern codes are routed; any other code is ignored and
            // nothing is shown.
            if (code == TransferCommonView.TransferErrorCode.ForbiddenPatternIdError)
            {
                transferCommonView.SetTransferIdErrorView(code, message);
            }
            else if (code == TransferCommonView.TransferErrorCode.ForbiddenPatternPasswordError)
            {
                transferCommonView.SetTransferPasswordErrorView(code, message);
            }
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool CheckInputFields(ref string account, ref string password)
        {
            // ref passes the caller's own variables through, so any change the common view makes
            // to the account or password reaches the caller.
            return transferCommonView.CheckSettingInputFields(ref account, ref password);
        }

        /// <summary>
        /// ID表示設定
        /// </summary>
        /// <param name="account"></param>
        public void SetId(string account)
        {
            transferCommonView.SetIdText(account);
        }

        /// <summary>
        /// 入力値チェック(パスワード)
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool CheckInputFields(ref string password)
        {
            return transferCommonView.CheckSettingPasswordField(ref password);
        }
        #endregion

    }
}
