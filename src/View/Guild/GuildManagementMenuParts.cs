/*
 * Switches the four tabs of the guild management menu. For the selected tab it hides the Enable
 * object and shows the Disable one, and does the reverse for the other three, so exactly one tab
 * is in its Disable state when the number matches a menu value. Start selects the base-setting tab
 * on first display.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド設定MENUパーツ
    /// </summary>
    /// <remarks>
    /// 設定内容一覧
    /// ・基本設定
    /// ・勧誘設定
    /// ・役割設定
    /// ・通知設定
    /// </remarks>
    public class GuildManagementMenuParts : MonoBehaviour
    {
        // ギルド設定ポップアップ表示切替ボタン
        /// <summary>基本設定ボタンのON表示</summary>
        [SerializeField]
        GameObject baseSettingEnableButton;

        /// <summary>基本設定ボタンのOFF表示</summary>
        [SerializeField]
        GameObject baseSettingDisableButton;

        /// <summary>勧誘設ボタンのON表示</summary>
        [SerializeField]
        GameObject subscriptionSettingEnableButton;

        /// <summary>勧誘設ボタンのOFF表示</summary>
        [SerializeField]
        GameObject subscriptionSettingDisableButton;

        /// <summary>役割設定ボタンのON表示</summary>
        [SerializeField]
        GameObject roleSettingEnablButton;

        /// <summary>役割設定ボタンのOFF表示</summary>
        [SerializeField]
        GameObject roleSettingDisableButton;

        /// <summary>通知設定ボタンのON表示</summary>
        [SerializeField]
        GameObject notificationSettingEnablButton;

        /// <summary>通知設定ボタンのOFF表示</summary>
        [SerializeField]
        GameObject notificationSettingDisableButton;

        // Use this for initialization
        void Start()
        {
            //初期表示時、ギルド基本設定を表示
            OnSetGuildManagementMenu((int)GuildManagementMenu.BASE_SETTING);
        }

        /// <summary>
        /// ギルド設定ポップアップ表示タブを選択
        /// </summary>
        /// <param name="guildManagementMenuNum">対象のギルド管理メニュー</param>
        public void OnSetGuildManagementMenu(int guildManagementMenuNum)
        {
            //対象ボタンのオン表示・オフ表示を切り替え
            this.baseSettingEnableButton.SetActive(!(guildManagementMenuNum == (int)GuildManagementMenu.BASE_SETTING));
            // Each tab pairs two objects that are always set opposite each other, so one of the
            // pair is visible at any time.
            this.baseSettingDisableButton.SetActive(guildManagementMenuNum == (int)GuildManagementMenu.BASE_SETTING);

            // The recruitment tab follows the same pairing, keyed on SUB_SCRIPTION_SETTING.
            this.subscriptionSettingEnableButton.SetActive(!(guildManagementMenuNum == (int)GuildManagementMenu.SUB_SCRIPTION_SETTING));
            this.subscriptionSettingDisableButton.SetActive(guildManagementMenuNum == (int)GuildManagementMenu.SUB_SCRIPTION_SETTING);

            this.roleSettingEnablButton.SetActive(!(guildManagementMenuNum == (int)GuildManagementMenu.ROLE_SETTING));
            this.roleSettingDisableButton.SetActive(guildManagementMenuNum == (int)GuildManagementMenu.ROLE_SETTING);

            // A number that matches none of the four values leaves every tab showing its Enable
            // object.
            this.notificationSettingEnablButton.SetActive(!(guildManagementMenuNum == (int)GuildManagementMenu.NOTIFICATION_SETTING));
            this.notificationSettingDisableButton.SetActive(guildManagementMenuNum == (int)GuildManagementMenu.NOTIFICATION_SETTING);
        }
    }
}
