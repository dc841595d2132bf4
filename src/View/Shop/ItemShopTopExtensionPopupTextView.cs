/*
 * Holds the extension popup's text fields and exposes them as read-only properties so the popup
 * view can fill them in. Init and SetConfirmation swap between the group of ask-stage parts and
 * the single confirmation message, matching the button view's two stages.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    // ExtensionPopupViewが持っている中にあるテキスト設定用のScript
    public class ItemShopTopExtensionPopupTextView : MonoBehaviour
    {
        [SerializeField]
        private Text titleText; // 武器防具の拡張の種別名をタイトルに使う
        [SerializeField]
        private Text messageText; // メッセージ本文
        [SerializeField]
        private Text extensionText; // マスターから参照
        [SerializeField]
        private Text crystalBeforeBuyText; // 使用魔鉱石の購入前の参照用
        [SerializeField]
        private Text crystalAfterBuyText; // 使用魔鉱石の購入後参照用
        [SerializeField]
        private Text extensionBeforeBuyText; // 拡張の購入前
        [SerializeField]
        private Text extensionAfterBuyText; // 拡張後の購入後
        [SerializeField]
        private GameObject beforeExtentionParts; // 購入の最初から確認までの状態(通常時)で出てくる各Parts
        /// <summary>
        /// This label's visibility is set by the popup view from the crystal check, not by Init or
        /// SetConfirmation, so it keeps whatever state Show gave it.
        /// </summary>
        [SerializeField]
        private Text noExtensionsText; //魔鉱石足りない時に出現する
        [SerializeField]
        private Text extensionConfirmationText; // 購入の確認後のメッセージ本文        

        public Text TitleText { get { return this.titleText; } }
        public Text MessageText { get { return this.messageText; } }
        public Text ExtensionText { get { return this.extensionText; } }
        public Text CrystalBeforeBuyText { get { return this.crystalBeforeBuyText; } }
        public Text CrystalAfterBuyText { get { return this.crystalAfterBuyText; } }
        public Text ExtensionBeforeBuyText { get { return this.extensionBeforeBuyText; } }
        public Text ExtensionAfterBuyText { get { return this.extensionAfterBuyText; } }
        public GameObject BeforeExtentionParts { get { return this.beforeExtentionParts; } }
        public Text NoExtensionsText { get { return this.noExtensionsText; } }
        public Text ExtensionConfirmationText { get { return this.extensionConfirmationText; } }

        // それぞれのパーツごとの初期化
        public void Init()
        {
            // Runs on every Show, so a popup reused after confirmation returns to the ask stage.
            this.beforeExtentionParts.SetActive(true);
            this.extensionConfirmationText.gameObject.SetActive(false);
        }

        // 完了後のパーツへ
        public void SetConfirmation()
        {
            this.beforeExtentionParts.SetActive(false);
            this.extensionConfirmationText.gameObject.SetActive(true);
        }
    }
}
