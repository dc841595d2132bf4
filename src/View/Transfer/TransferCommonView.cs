/*
 * Shared ID and password handling for the transfer setting and input screens. The Check methods
 * read the input fields and validate them against the length constants and character rules. They
 * show the matching error label through SetTransferIdErrorView or SetTransferPasswordErrorView and
 * copy the field text to the ref argument. The setting path requires a password, while the input
 * path accepts an empty one. Codes from elsewhere, such as the forbidden-pattern ones, bring their
 * own message text into the same labels.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Alice.Util;

namespace Alice.View.Transfer
{
    /// <summary>
    /// 設定、入力共通処理クラス
    /// </summary>
    public class TransferCommonView : MonoBehaviour
    {
        /// <summary>入力エラー</summary>
        public enum TransferErrorCode
        {
            /// <summary>エラー無し</summary>
            NoError = 0,

            //設定エラー
            //IDが入力されていません
            EmptyIdError = 2001,
            //IDは半角英数で20文字以内で入力してください
            NonAlphaNumericOrLenghtIdError = 2002,
            //IDに禁止ワードの使用はできません
            ForbiddenPatternIdError = 2003,
            //パスワードが入力されていません
            EmptyPasswordError = 3001,
            //パスワードは半角英数で20文字以内で入力してください
            NonAlphaNumericOrLenghtPasswordError = 3002,
            //パスワードに禁止ワードの使用はできません
            ForbiddenPatternPasswordError = 3003,

            //入力エラー
            //IDもしくはパスワードが正しくありません
            InvalidIdOrPasswordError = 4003,
            //現在引き継ぎ済みのため、設定できません。
            SameAccountError = 4004,
            //IDとパスワードに該当する引き継ぎ情報が存在しません。
            NoAccountError = 4005,
            //引き継ぎ通信に失敗しました。
            TransferError = 4006,         
        }

        // エラーメッセージ
        protected const string EmptyIdErrorStr = "請輸入ID。";
        /// <summary>
        /// Both length templates take {0} as the minimum and {1} as the maximum, filled from the
        /// constants below.
        /// </summary>
        protected const string NonAlphaNumericOrLenghtPasswordErrorStr = "請輸入{0}〜{1}字的半形英數字混合字串。";
        protected const string NonAlphaNumericOrLenghtIdErrorStr = "請輸入{0}〜{1}字的半形英數字。";
        protected const string EmptyPasswordErrorStr = "請輸入密碼。";
        
        /// <summary>
        /// The bounds are inclusive: a length of 8 or 20 passes, and 7 or 21 fails.
        /// </summary>
        protected const int idMinLenght = 8;
        protected const int idMaxLenght = 20;
        protected const int passMinLenght = 8;
        protected const int passMaxLenght = 20;

        // ID設定入力
        [SerializeField]
        [Header("ID設定")]
        protected InputField transferIdInputField;
        // ID
        [Header("ID")]
        [SerializeField]
        protected Text idTextField;
        // ID設定入力エラー
        [SerializeField]
        [Header("ID設定エラー")]
        protected Text transferIdInputErrorText;
        // パスワード設定入力
        [SerializeField]
        [Header("パスワード設定")]
        protected InputField transferPassInputField;
        // パスワード設定入力エラー
        [Header("パスワード設定エラー")]
        [SerializeField]
        protected Text transferPassInputErrorText;

        /// <summary>禁止ワードエラーか否か</summary>
        public static bool IsForbiddenPatternErrorCode(int errorCode)
        {
            // Casts a raw int: only 2003 and 3003 return true, and any other number, even one
            // outside the enum, returns false.
            TransferErrorCode error = (TransferErrorCode)errorCode;
            return error == TransferErrorCode.ForbiddenPatternIdError ||
                    error == TransferErrorCode.ForbiddenPatternPasswordError;
        }

        // ID表示
        public void SetIdText(string idText)
        {
            // A null ID leaves the current text, but an empty string still replaces it.
            if (ReferenceEquals(idText, null))
            {
                return;
            }

            this.idTextField.text = idText;
        }

        public void ResetErrorLabel()
        {
            // Only the Text components are disabled; their text stays.
            this.transferIdInputErrorText.enabled = false;
            this.transferPassInputErrorText.enabled = false;
        }

        /// <summary>パスワード設定欄 入力制御</summary>
        private bool CheckPasswordInputField(string input, int min, int max)
        {
            // 文字数チェック
            if (input.Length < min || input.Length > max)
            {
                return false;
            }
            // Beyond RegexUtil's check, this requires at least one letter and one digit; e.g.
            // abcdefgh fails and abcd1234 passes.
            return Alice.Util.RegexUtil.IsAlphaNumeric(input) && IsAlphaAndDigit(input);
        }

        /// <summary>ID設定欄 入力制御</summary>
        private bool CheckInputIdInputField(string input, int min, int max)
        {
            // 文字数チェック
            if (input.Length < min || input.Length > max)
            {
                return false;
            }
            // Unlike the password, an ID is not also checked for a letter-digit mix, so 12345678
            // is not rejected for lacking a letter.
            return Alice.Util.RegexUtil.IsAlphaNumeric(input);
        }

        /// <summary>英数混同判定</summary>
        private bool IsAlphaAndDigit(string input)
        {
            // Both Any scans must find a matching character, so a string of only letters or only
            // digits returns false.
            return input.Any(char.IsLetter) && input.Any(char.IsDigit);
        }
        
        /// <summary>ID設定欄 エラーラベル表示</summary>
        public void SetTransferIdErrorView(TransferErrorCode code, string message = "")
        {
            // The label is cleared and enabled first; codes outside the switch, NoError included,
            // end with it disabled.
            this.transferIdInputErrorText.text = string.Empty;
            this.transferIdInputErrorText.enabled = true;
            switch (code)
            {
                case TransferErrorCode.EmptyIdError:
                    this.transferIdInputErrorText.text = EmptyIdErrorStr;
                    break;
                case TransferErrorCode.NonAlphaNumericOrLenghtIdError:
                    this.transferIdInputErrorText.text = String.Format(NonAlphaNumericOrLenghtIdErrorStr, idMinLenght, idMaxLenght);
                    break;
                case TransferErrorCode.ForbiddenPatternIdError:
                    // Forbidden-pattern text comes only from message, so with the default empty
                    // message the label shows blank.
                    this.transferIdInputErrorText.text = message;
                    break;
                default:
                    this.transferIdInputErrorText.enabled = false;
                    break;
            }
        }

        /// <summary>パスワード設定欄 エラーラベル表示</summary>
        public void SetTransferPasswordErrorView(TransferErrorCode code, string message = "")
        {
            // Mirrors the ID version for the three password codes.
            this.transferPassInputErrorText.text = string.Empty;
            this.transferPassInputErrorText.enabled = true;

            switch (code)
            {
                case TransferErrorCode.EmptyPasswordError:
                    this.transferPassInputErrorText.text = EmptyPasswordErrorStr;
                    break;
                case TransferErrorCode.NonAlphaNumericOrLenghtPasswordError:
                    this.transferPassInputErrorText.text = String.Format(NonAlphaNumericOrLenghtPasswordErrorStr, passMinLenght, passMaxLenght);
                    break;
                case TransferErrorCode.ForbiddenPatternPasswordError:
                    this.transferPassInputErrorText.text = message;
                    break;
                default:
                    this.transferPassInputErrorText.enabled = false;
                    break;
            }
        }

        /// <summary>入力のチェック</summary>
        public bool CheckSettingInputFields(ref string account, ref string password)
        {
            // && short-circuits: if the ID fails, the password is not checked, password keeps its
            // incoming value and its label is left as it was.
            return CheckIdField(ref account) && CheckSettingPasswordField(ref password);
        }

        /// <summary>入力のチェック</summary>
        public bool CheckInputIdInputField(ref string account, ref string password)
        {
            // Shares its name with the private length check, and the two ref parameters select
            // this overload. It uses the input rule, where an empty password counts as valid.
            return CheckIdField(ref account) && CheckInputPasswordField(ref password);
        }

        /// <summary>入力のチェック</summary>
        public bool CheckIdField(ref string account)
        {
            // エラー文言は非表示に
            this.transferIdInputErrorText.enabled = false;

            // 入力エラーのチェック
            var code = TransferCommonView.TransferErrorCode.NoError;
            // Empty is tested before format, so a blank field shows the empty message rather than
            // the length one.
            if (String.IsNullOrEmpty(this.transferIdInputField.text))
            {
                code = TransferCommonView.TransferErrorCode.EmptyIdError;
                SetTransferIdErrorView(TransferCommonView.TransferErrorCode.EmptyIdError, String.Empty);
            }
            else if (!CheckInputIdInputField(this.transferIdInputField.text, idMinLenght, idMaxLenght))
            {
                code = TransferCommonView.TransferErrorCode.NonAlphaNumericOrLenghtIdError;
                SetTransferIdErrorView(TransferCommonView.TransferErrorCode.NonAlphaNumericOrLenghtIdError, String.Empty);
            }

            // account gets the field text even on failure, so callers must rely on the return
            // value.
            account = this.transferIdInputField.text;

            return code == TransferCommonView.TransferErrorCode.NoError;
        }

        /// <summary>入力のチェック</summary>
        public bool CheckSettingPasswordField(ref string password)
        {
            // エラー文言は非表示に
            this.transferPassInputErrorText.enabled = false;

            // 入力エラーのチェック
            var code = TransferCommonView.TransferErrorCode.NoError;
            if (String.IsNullOrEmpty(this.transferPassInputField.text))
            {
                code = TransferCommonView.TransferErrorCode.EmptyPasswordError;
                SetTransferPasswordErrorView(TransferCommonView.TransferErrorCode.EmptyPasswordError,String.Empty);
            }
            else if (!CheckPasswordInputField(this.transferPassInputField.text, passMinLenght, passMaxLenght))
            {
                code = TransferCommonView.TransferErrorCode.NonAlphaNumericOrLenghtPasswordError;
                SetTransferPasswordErrorView(TransferCommonView.TransferErrorCode.NonAlphaNumericOrLenghtPasswordError,String.Empty);
            }

            // password gets the field text whether or not the checks passed.
            password = this.transferPassInputField.text;

            return code == TransferCommonView.TransferErrorCode.NoError;
        }

        /// <summary>
        ///  入力のチェック, 入力値がNullか否かで行うチェックが変更する
        /// </summary>
        public bool CheckInputPasswordField(ref string password)
        {
            // 入力値がNullの場合、入力エラーのチェックは行わない
            if (String.IsNullOrEmpty(this.transferPassInputField.text))
            {
                // An empty password hides its label and returns true without writing password, so
                // the caller's value stays unchanged.
                this.transferPassInputErrorText.enabled = false;
                return true;
            }
            return CheckSettingPasswordField(ref password);
        }
    }
}
