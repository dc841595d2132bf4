/*
 * Shows one guild role entry: icon, assignable count, role name and ability text, plus a button
 * picked by the stored role number. Sub-leader shows the setting button, leader the
 * authority-change button, and a plain member neither. Start sets the role number first and then
 * calls SetGuildRoleButton, because the buttons are chosen from that field; it then fills the
 * remaining parts with fixed values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド役割設定
    /// </summary>
    /// <remarks>
    /// ギルド情報設定ポップアップで表示されるギルド役割設定のパーツ（ギルド役職一覧）です。
    /// 選択したギルド役職の情報と可設定人数を表示し、割り当て解除と任命ボタンを表示します。
    /// 表示項目
    /// ・ギルド役職
    /// ・可設定人数
    /// ・ギルド役職
    /// ・能力内容
    /// </remarks>
    public class GuildRoleParts : MonoBehaviour
    {
        /// <summary>ギルド役職アイコン</summary>
        [SerializeField]
        Image guildRoleIconImage;

        /// <summary>ギルド役職設定可能数テキスト</summary>
        [SerializeField]
        Text guildRoleSettingValueText;

        /// <summary>ギルド役職テキスト</summary>
        [SerializeField]
        Text guildRoleNameValueText;

        /// <summary>能力内容テキスト</summary>
        [SerializeField]
        Text guildRoleAbilityDetailValueText;

        /// <summary>ギルドの役職主に「設定」ボタン</summary>
        [SerializeField]
        GameObject settingButton;

        /// <summary>ギルドの役職主に「権限変更」ボタン</summary>
        [SerializeField]
        GameObject authorityChangeButton;

        /// <summary>
        /// ギルド役職
        /// 0：ギルドメンバー
        /// 1：ギルドメンバー（副リーダー）
        /// 2：ギルドメンバー（リーダー）
        /// の３つ
        /// </summary>
        [SerializeField]
        int guildMemberTypeNum;


        // Use this for initialization
        void Start()
        {
            //基本はここで設定
            this.guildMemberTypeNum = (int)GuildMemberTypeEnum.GUILD_MEMBER_SUBLEADER;
            // The role number assigned just above replaces any inspector value, and
            // SetGuildRoleButton below reads it, so this order must be kept.
            SetGuildRoleIconImage("ItemImage001");
            SetGuildRoleButton();
            SetGuildRoleAbilityDetailValueText("無意義字串");
            SetGuildRoleNameValueText("無意義字串");
            // Produces the label 可設定人數:1/2.
            SetGuildRoleSettingValueText("1", "2");

        }

        /// <summary>
        /// ギルド役職「ボタン」
        /// </summary>
        public void SetGuildRoleButton()
        {
            //ギルド役職が「副リーダー」の場合
            //「設定」ボタンを表示
            settingButton.SetActive(this.guildMemberTypeNum == (int)GuildMemberTypeEnum.GUILD_MEMBER_SUBLEADER);
            //ギルド役職が「リーダー」の場合「権限変更」ボタンを表示
            authorityChangeButton.SetActive(this.guildMemberTypeNum == (int)GuildMemberTypeEnum.GUILD_MEMBER_LEADER);
        }

        /// <summary>
        /// ギルド役職画像
        /// </summary>
        /// <param name="guildRoleIconImageName"></param>
        public void SetGuildRoleIconImage(string guildRoleIconImageName)
        {
            // 値が存在するか判定
            if (guildRoleIconImageName == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // Loads the sprite from the Item folder under Resources; an unmatched name yields null
            // and clears the icon.
            guildRoleIconImage.sprite = Resources.Load<Sprite>("Image/Alice/Item/" + guildRoleIconImageName);
        }

        /// <summary>
        /// 能力内容テキスト
        /// </summary>
        /// <param name="guildRoleAbilityDetailValueString"></param>
        public void SetGuildRoleAbilityDetailValueText(string guildRoleAbilityDetailValueString)
        {
            // 値が存在するか判定
            if (guildRoleAbilityDetailValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Only null is rejected; an empty string clears the ability text.
            this.guildRoleAbilityDetailValueText.text = guildRoleAbilityDetailValueString;
        }

        /// <summary>
        /// ギルド役職テキスト
        /// </summary>
        /// <param name="guildRoleNameValueString"></param>
        public void SetGuildRoleNameValueText(string guildRoleNameValueString)
        {
            // 値が存在するか判定
            if (guildRoleNameValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.guildRoleNameValueText.text = guildRoleNameValueString;
        }

        /// <summary>
        /// ギルド役職可能数テキスト
        /// </summary>
        /// <param name="guildRoleSettingValueString"></param>
        /// <param name="guildRoleSettingMaxValueString"></param>
        public void SetGuildRoleSettingValueText(string guildRoleSettingValueString, string guildRoleSettingMaxValueString)
        {
            // 値が存在するか判定
            if (guildRoleSettingValueString == null)
            {
                // Only the current count is checked; a null maximum is concatenated as an empty
                // string, giving a label such as 可設定人數:1/.
                Debug.LogError("値が存在しない", this);
                return;
            }
            guildRoleSettingValueText.text = "可設定人數:" + guildRoleSettingValueString + "/" + guildRoleSettingMaxValueString;
        }
    }
}
