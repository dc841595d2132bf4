/*
 * Setting screen view for the transfer ID and password. Start runs Initialize, which logs the ID,
 * logs a masked password line and hides both error labels. The password error text is chosen by a
 * numeric type, 1 or 2. The Error001 and Error002 methods set that text and then show or hide the
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Transfer
{
    // 引き継ぎIDと引き継ぎPWを設定時に利用する表示欄の見た目を担当する
    public class TransferSetting : MonoBehaviour
    {        
        [SerializeField]
        [Header("ID設定")]
        private InputField transferIdInputField; // ID設定入力欄

        [SerializeField]
        [Header("ID設定エラー")]
        private Text transferIdInputErrorText; // ID設定入力エラー

        [SerializeField]
        [Header("パスワード設定")]
        private InputField transferPassInputField; // パスワード設定入力欄

        [SerializeField]
        [Header("パスワード設定エラー")]
        private Text transferPassInputErrorText; // パスワード設定入力エラー

        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetTransferIdInputFieldView();
            SetTransferPassInputFieldView();
            SetTransferErrorHideView(false);
        }

        // ID入力欄
        public void SetTransferIdInputFieldView()
        {
            Debug.Log("ID設定:" + transferIdInputField.text);
        }

        // ID入力エラーラベル表示
        public void SetTransferIdInputErrorView(bool isIdError)
        {
            // Only toggles visibility; the ID label's text is never set here.
            this.transferIdInputErrorText.gameObject.SetActive(isIdError);
        }

        // パス入力欄
        public void SetTransferPassInputFieldView()
        {
            Debug.Log("パスワード設定:********");
        }

        // パス入力欄のエラー表示
        public void SetTransferPassInputErrorView(int idErrorType)
        {
            // Values other than 1 and 2 leave the previous text unchanged.
            if (idErrorType == 1)
            {
                transferPassInputErrorText.text = "請輸入6〜20字的半形英數字";
            }
            else if (idErrorType == 2)
            {
                transferPassInputErrorText.text = "含有無法登錄的文字";
            }
        }

        // パス入力欄のError001
        public void SetTransferPassInputError001View(bool isPassError)
        {
            // The text is set even when isPassError is false, so it remains for the next time the
            // label is shown.
            SetTransferPassInputErrorView(1);
            this.transferPassInputErrorText.gameObject.SetActive(isPassError);
        }

        // パス入力欄のError002
        public void SetTransferPassInputError002View(bool isPassError)
        {
            SetTransferPassInputErrorView(2);
            this.transferPassInputErrorText.gameObject.SetActive(isPassError);
        }

        // 全エラー表示無し
        public void SetTransferErrorHideView(bool isPassError)
        {
            // True shows both labels and false hides both; Initialize passes false.
            this.transferIdInputErrorText.gameObject.SetActive(isPassError);
            this.transferPassInputErrorText.gameObject.SetActive(isPassError);
        }
    }
}
