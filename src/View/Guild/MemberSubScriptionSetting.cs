/*
 * Drives the member recruitment settings panel: toggles for whether recruiting is open, toggles
 * for a recruitment type, three dropdowns, a comment field and an auto-approval switch.
 * SetSubScriptionSetting pushes values into the controls, and OnSetMemberSubScriptionSetting reads
 * the controls back into the serialized fields and logs them; neither sends the values anywhere
 * else. OnSetAutoApprovalButton works as a two-state switch. It redraws its four button objects
 * and description text from isAutoApproval, then inverts the flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// メンバー募集設定クラス
    /// </summary>
    public class MemberSubScriptionSetting : MonoBehaviour
    {
        /// <summary>
        /// AutoApprovalSettingOnEnableButton
        /// 加入申請の自動承認設定のEnableボタン
        /// </summary>
        [SerializeField]
        private GameObject autoApprovalSettingOnEnableButton;

        /// <summary>
        /// AutoApprovalSettingOnDisableButton
        /// 加入申請の自動承認設定のDisableボタン
        /// <summary>
        [SerializeField]
        private GameObject autoApprovalSettingOnDisableButton;

        /// <summary>
        /// AutoApprovalSettingOffEnableButton
        /// 加入申請の自動承認解除設定のEnableボタン
        /// <summary>
        [SerializeField]
        private GameObject autoApprovalSettingOffEnableButton;

        /// <summary>
        /// AutoApprovalSettingOffDisableButton
        /// 加入申請の自動承認解除設定のDisableボタン
        /// <summary>
        [SerializeField]
        private GameObject autoApprovalSettingOffDisableButton;
        
        /// <summary>
        /// AutoApprovalSettingValueText
        /// 加入申請の自動承認説明用テキスト
        /// <summary>
        [SerializeField]
        private Text autoApprovalSettingValueText;

        /// <summary>
        /// SubScription01Toggle
        /// メンバー募集 01
        /// </summary>
        [SerializeField]
        private Toggle subScription01Toggle;

        /// <summary>
        /// SubScription02Toggle
        /// メンバー募集 02
        /// </summary>
        [SerializeField]
        private Toggle subScription02Toggle;

        /// <summary>
        /// AttackTypeToggle
        /// アタック型
        /// </summary>
        [SerializeField]
        private Toggle attackTypeToggle;

        /// <summary>
        /// RecoveryTypeToggle
        /// リカバリー型
        /// </summary>
        [SerializeField]
        private Toggle recoveryTypeToggle;

        /// <summary>
        /// SupportTypeToggle
        /// サポート型
        /// </summary>
        [SerializeField]
        private Toggle supportTypeToggle;

        /// <summary>
        /// PowerDropdown
        /// 戦闘力
        /// </summary>
        [SerializeField]
        private Dropdown powerDropdown;
        
        /// <summary>
        /// GvgJoinDropdown
        /// バトル参加率
        /// </summary>
        [SerializeField]
        private Dropdown gvgJoinDropdown;

        /// <summary>
        /// PlayStyleDropdown
        /// プレイスタイル想定
        /// </summary>
        [SerializeField]
        private Dropdown playStyleDropdown;

        /// <summary>
        /// 募集者へのコメントのPlaceholderテキスト
        /// </summary>
        [SerializeField]
        private Text subScriptionCommentPlaceholderText;
        
        /// <summary>
        /// 募集者へのコメントのコメントを入力するテキスト
        /// </summary>
        [SerializeField]
        private Text subScriptionCommentText;

        /// <summary>
        /// 自動承認のon/offのフラグ
        /// </summary>
        [SerializeField]
        private bool isAutoApproval;

        /// <summary>
        /// 募集中のフラグ
        /// </summary>
        [SerializeField]
        private bool isSubScription;

        /// <summary>
        /// 募集中の種類
        /// </summary>
        [SerializeField]
        private int isSubScriptionType;

        /// <summary>
        /// 戦闘力のドロップダウンの値
        /// </summary>
        [SerializeField]
        private int powerDropdownValue;

        /// <summary>
        /// バトル参加率のドロップダウンの値
        /// </summary>
        [SerializeField]
        private int gvgJoinDropdownValue;

        /// <summary>
        /// プレイスタイルのドロップダウンの値
        /// </summary>
        [SerializeField]
        private int playStyleDropdownValue;
        
        /// <summary>
        /// メンバー募集設定の決定ボタン
        /// </summary>
        public void OnSetMemberSubScriptionSetting()
        {          
            // A field here is only overwritten when its toggle is on. If no toggle in a group is
            // on, the value from the previous call or from the inspector stays.
            if (subScription01Toggle.isOn)
            {                
                this.isSubScription = subScription01Toggle.isOn;
            }
            
            if (subScription02Toggle.isOn)
            {
                this.isSubScription = subScription01Toggle.isOn;
            }
            
            // The checks run in the order attack, recovery, support with no else, so when several
            // toggles are on the last one wins: attack and support both on gives 3. With none on,
            // isSubScriptionType keeps its earlier value.
            if (attackTypeToggle.isOn)
            {
                this.isSubScriptionType = 1;
            }
            
            if (recoveryTypeToggle.isOn)
            {
                this.isSubScriptionType = 2;
            }
            
            if (supportTypeToggle.isOn)
            {
                this.isSubScriptionType = 3;
            }
            
            // Dropdown.value is the zero-based index of the chosen option and is stored as is,
            // without being mapped to a meaning.
            this.powerDropdownValue = powerDropdown.value;
            this.gvgJoinDropdownValue = gvgJoinDropdown.value;
            this.playStyleDropdownValue = playStyleDropdown.value;

            // This logs isAutoApproval as it stands now, and OnSetAutoApprovalButton inverts that
            // value after each redraw.
            Debug.Log("加入の自動承認設定:" + this.isAutoApproval);
            Debug.Log("メンバー募集:" + this.isSubScription + ", 募集条件:" + this.isSubScriptionType);
            Debug.Log("戦闘力:" + this.powerDropdownValue + ", バトル参加率:" + this.gvgJoinDropdownValue + 
                      ", プレイスタイル:" + this.playStyleDropdownValue
            );
            Debug.Log("募集コメント:"+ this.subScriptionCommentText.text);

        }

        /// <summary>
        /// メンバー募集設定画面から飛んできた
        /// メンバー募集者へのコメントのPlaceholderテキスト
        /// </summary>
        /// <param name="subScriptionCommentPlaceholderString">UI反映用の値</param>
        public void SetSubScriptionCommentPlaceholderText(string subScriptionCommentPlaceholderString)
        {
            // Only null is rejected; any other string, including an empty one, replaces the
            // comment placeholder as given.
            if (subScriptionCommentPlaceholderString == null)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            this.subScriptionCommentPlaceholderText.text = subScriptionCommentPlaceholderString;
        }
        
        /// <summary>
        /// メンバー募集設定画面から飛んできた
        /// メンバー募集情報のToggleをセットする
        /// </summary>
        /// <param name="isSubScription">メンバー募集をしているか</param>
        /// <param name="isSubScriptionType">メンバー募集の種類</param>
        /// <param name="powerDropdownValue">戦闘力</param>
        /// <param name="gvgJoinDropdownValue">バトル参加率</param>
        /// <param name="playStyleDropdownValue">プレイスタイル</param>
        public void SetSubScriptionSetting(
            bool isSubScription,
            int isSubScriptionType,
            int powerDropdownValue,
            int gvgJoinDropdownValue,
            int playStyleDropdownValue)
        {
            // The two recruiting toggles are always set opposite each other: true turns on the
            // first and false turns on the second.
            this.subScription01Toggle.isOn = isSubScription;
            this.subScription02Toggle.isOn = !isSubScription;
            
            // A type toggle is on only when its number matches (1 attack, 2 recovery, 3 support);
            // any other value, such as 0, turns all three off. Setting isOn from code can fire the
            // toggles' onValueChanged listeners.
            this.attackTypeToggle.isOn = isSubScriptionType == 1 ? true : false;
            this.recoveryTypeToggle.isOn = isSubScriptionType == 2 ? true : false;
            this.supportTypeToggle.isOn = isSubScriptionType == 3 ? true : false;

            // These are option indices, the same kind of value that OnSetMemberSubScriptionSetting
            // reads back from each dropdown. Setting value from code can fire onValueChanged as
            // well.
            this.powerDropdown.value = powerDropdownValue;
            this.gvgJoinDropdown.value = gvgJoinDropdownValue;
            this.playStyleDropdown.value = playStyleDropdownValue;
        }

        /// <summary>
        /// 加入申請の自動承認ボタンをセットする処理
        /// </summary>
        public void OnSetAutoApprovalButton()
        {
            Debug.Log("isAutoApproval:" + this.isAutoApproval);
            
            // The four objects are drawn from the flag before it is inverted at the end. With
            // isAutoApproval true, the On-Enable and Off-Disable objects show, the other two hide,
            // and the first text is chosen; with false, the other pair shows and the else text is
            // chosen. Because the flag flips after drawing, the next call draws the opposite
            // state.
            this.autoApprovalSettingOnEnableButton.SetActive(this.isAutoApproval);
            this.autoApprovalSettingOnDisableButton.SetActive(!this.isAutoApproval);
            this.autoApprovalSettingOffEnableButton.SetActive(!this.isAutoApproval);
            this.autoApprovalSettingOffDisableButton.SetActive(this.isAutoApproval);

            if (this.isAutoApproval)
            {
                this.autoApprovalSettingValueText.text = "目前設定：自動承認OFF\n" +
                                                         "經過會長（副會長）承認後才能加入";
            }
            else
            {
                this.autoApprovalSettingValueText.text = "目前設定：自動承認ON\n" +
                                                         "無須經過會長（副會長）承認就能加入";
            }

            this.isAutoApproval = !this.isAutoApproval;
        }
    }
}
