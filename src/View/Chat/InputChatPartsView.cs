/*
 * Switches the chat input area between four layouts: closed, stamp panel open, template panel
 * open, and the contract area open. Each Open or Close method sets every toggle button and panel
 * explicitly, so the result does not depend on the previous layout. The optional chatContract
 * object is checked for null before each use. The send button is enabled only while the trimmed
 * input text is non-empty, and opening the contract area disables it.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Chat
{
    /// <summary>
    /// チャットの入力エリアの「Viewクラス」です。
    /// </summary>
    public class InputChatPartsView : MonoBehaviour
    {
        /// <summary>
        /// テンプレート＆スタンプエリアのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject templateStampParts;

        /// <summary>
        /// テンプレートボタンのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject templateButton;

        /// <summary>
        /// テンプレートを閉じるボタンのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject templateCloseButton;

        /// <summary>
        /// スタンプボタンのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject stampButton;

        /// <summary>
        /// スタンプを閉じるボタンのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject stampCloseButton;

        /// <summary>
        /// テンプレートを開いているときのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject templateParts;

        /// <summary>
        /// スタンプを開いているときのGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject stampParts;

        /// <summary>
        /// 「約束する」などを格納するGameObjectです。
        /// </summary>
        [SerializeField]
        GameObject chatContract;

        /// <summary>
        /// チャットを入力するチャットのInputFieldです。
        /// </summary>
        [SerializeField]
        InputField inputFieldChatText;

        /// <summary>
        /// チャットを送信するボタンのButtonです。
        /// </summary>
        [SerializeField]
        Button sendChatButton;

        /// <summary>
        /// Start calls Initialize, so the view always begins with both panels and the contract area
        /// hidden.
        /// </summary>
        void Start()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化します。
        /// </summary>
        public void Initialize()
        {
            // Initialize has the same effect as closing the panels; it is public so the layout can
            // be reset again later.
            CloseChatStampTemplate();
        }

        /// <summary>
        /// チャットのスタンプをOpenする時の処理です。
        /// </summary>
        public void OpenChatStampParts()
        {
            // The shared container must be active for the stamp panel inside it to be visible.
            templateStampParts.SetActive(true);

            // The stamp open button is swapped for its close button; the template side is forced
            // back to its closed state so only one panel shows at a time.
            stampButton.SetActive(false);
            stampCloseButton.SetActive(true);
            stampParts.SetActive(true);

            templateButton.SetActive(true);
            templateCloseButton.SetActive(false);
            templateParts.SetActive(false);

            // chatContract may be unassigned in some prefabs, so it is touched only when present;
            // opening a panel always hides it.
            if (chatContract != null)
            {
                chatContract.SetActive(false);
            }
        }

        /// <summary>
        /// チャットのテンプレートをOpenする時の処理です。
        /// </summary>
        public void OpenChatTemplateParts()
        {
            // Mirror of OpenChatStampParts with the template and stamp roles swapped.
            templateStampParts.SetActive(true);

            stampButton.SetActive(true);
            stampCloseButton.SetActive(false);
            stampParts.SetActive(false);

            templateButton.SetActive(false);
            templateCloseButton.SetActive(true);
            templateParts.SetActive(true);

            if (chatContract != null)
            {
                chatContract.SetActive(false);
            }
        }

        /// <summary>
        /// テンプレートとスタンプを閉じるときの処理です。
        /// </summary>
        public void CloseChatStampTemplate()
        {
            // Hiding the container hides both panels, and each toggle button is reset so the next
            // tap opens a panel again.
            templateStampParts.SetActive(false);

            stampButton.SetActive(true);
            stampCloseButton.SetActive(false);
            stampParts.SetActive(false);

            templateButton.SetActive(true);
            templateCloseButton.SetActive(false);
            templateParts.SetActive(false);

            if (chatContract != null)
            {
                chatContract.SetActive(false);
            }
        }

        /// <summary>
        /// 「約束する」などをOpenする時の処理です。
        /// </summary>
        public void OpenChatContract()
        {
            // The template and stamp panels are closed first, so the contract area never appears
            // alongside them.
            templateStampParts.SetActive(false);

            stampButton.SetActive(true);
            stampCloseButton.SetActive(false);
            stampParts.SetActive(false);

            templateButton.SetActive(true);
            templateCloseButton.SetActive(false);
            templateParts.SetActive(false);

            if (chatContract != null)
            {
                chatContract.SetActive(true);
                // Only disabled when chatContract exists; InputFieldChatTextOnValueChanged enables
                // it again once non-blank text is typed.
                sendChatButton.interactable = false;
            }
        }

        /// <summary>
        /// 「約束する」などを閉じる時の処理です。
        /// </summary>
        public void CloseChatContract()
        {
            // The send button's interactable state stays as it is when the contract area closes.
            if (chatContract != null)
            {
                chatContract.SetActive(false);
            }
        }

        /// <summary>
        /// チャット入力フィールドの表示変更をしたときの処理です。
        /// </summary>
        public void InputFieldChatTextOnValueChanged()
        {
            // While the button is inactive or disabled, its interactable flag keeps its previous
            // value.
            if (sendChatButton.isActiveAndEnabled)
            {
                // Whitespace-only text such as "   " trims to length 0 and leaves the button
                // non-interactable.
                sendChatButton.interactable = inputFieldChatText.text.Trim().Length > 0;
            }
        }

        /// <summary>
        /// チャット入力フィールドの編集が終了したときの処理です。
        /// </summary>
        public void InputFieldChatTextOnEndEdit()
        {
            // Removes leading and trailing spaces once editing ends, so the field holds the text
            // without them.
            inputFieldChatText.text = inputFieldChatText.text.Trim();
        }
    }
}
