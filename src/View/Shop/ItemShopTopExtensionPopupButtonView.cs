/*
 * Switches the extension popup's buttons between the ask stage, where cancel and OK show and
 * return is hidden, and the done stage, where only return shows. It also enables or disables OK.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Shop
{
    // ExtensionPopupViewが持っている中にあるButtonの設定用のScript
    public class ItemShopTopExtensionPopupButtonView : MonoBehaviour
    {
        [SerializeField]
        private Button cancelButton; // 最初の確認ポップで出てくるボタン
        [SerializeField]
        private CommonButtonView okButton; // 最初の確認ポップで出てくるボタン
        [SerializeField]
        private Button returnButton; // 確認ポップで出てくるボタン


        // それぞれのパーツごとの初期化
        public void Init()
        {
            this.cancelButton.gameObject.SetActive(true);
            this.okButton.gameObject.SetActive(true);
            this.returnButton.gameObject.SetActive(false);
        }

        // 完了後のパーツへ
        public void SetConfirmation()
        {
            this.cancelButton.gameObject.SetActive(false);
            this.okButton.gameObject.SetActive(false);
            this.returnButton.gameObject.SetActive(true);
        }

        //   押下可能にする
        public void SetOkButton(bool active)
        {
            // OK stays visible either way; only its enabled state changes through
            // CommonButtonView, and Init is what makes it visible.
            if (active)
            {
                this.okButton.SetEnable();
            }
            else
            {
                this.okButton.SetDisable();
            }
        }        
    }
}
