/*
 * Drives the guild recruitment-settings popup. Show casts its data to GuildModel, and Initialize
 * copies the guild's current settings into the controls: On/Off button pairs for auto accept and
 * all-role recruiting, invitation toggles, three dropdowns whose options come from the guild
 * config lists, and the comment field with its length limit. The public getters then read the
 * user's choices back from those controls, so they only reflect guild data after Initialize has
 * run. Power type is stored one-based while its dropdown is zero-based, and SetPowerDropdown and
 * PowerType convert between the two.
 */
using System.Collections.Generic;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace Alice.View.Guild
{
    /// <summary>
    /// 勧誘関係設定ポップアップ
    /// </summary>
    /// <remarks>
    /// 設定内容一覧
    /// ・自動承認
    /// ・全職業勧誘希望
    /// ・招待方法
    /// ・パワー条件
    /// ・ギルド戦参加時間
    /// ・スタイル
    /// ・募集コメント
    /// </remarks>
    public class SubScriptionConfigurationPopupParts: PopupView
    {
        /// <summary>「自動承認」設定ON表示ボタンリスト</summary>
        [SerializeField]
        GameObject[] autoAcceptOnButtonList;
        /// <summary>「自動承認」設定OFF表示ボタンリスト</summary>
        [SerializeField]
        GameObject[] autoAcceptOffButtonList;

        /// <summary>「全職業勧誘希望」設定ON表示ボタンリスト</summary>
        [SerializeField]
        GameObject[] subScriptionMemberOnButtonList;
        /// <summary>「全職業勧誘希望」設定OFF表示ボタンリスト</summary>
        [SerializeField]
        GameObject[] subScriptionMemberOffButtonList;

        /// <summary>招待方法Toggleリスト</summary>
        [SerializeField]
        Toggle[] invitationActionTypeToggleList;

        /// <summary>パワー条件Dropdown</summary>
        [SerializeField]
        Dropdown powerDropdown;

        /// <summary>ギルド戦参加時間Dropdown</summary>
        [SerializeField]
        Dropdown gvgJoinDropdown;

        /// <summary>スタイル条件Dropdown</summary>
        [SerializeField]
        Dropdown styleDropdown;

        /// <summary>募集コメントInputField</summary>
        [SerializeField]
        InputField commentInputField;

        /// <summary>ギルドコメント最大文字数</summary>
        [SerializeField]
        Text guildCommentMaxCountText;

        /// <summary>グレイアウト画像GameObject</summary>
        [Header("勧誘希望設定 > 黒背景")]
        [SerializeField]
        GameObject grayedOutImage;

        /// <summary>
        /// 募集条件 > 注意文言
        /// </summary>
        [Header("募集条件 > 注意文言")]
        [SerializeField]
        GameObject actionTypeAlertErrorMessageOnText;
        /// <summary>
        /// Shown whenever the On message is hidden, so one of the two is visible after
        /// OnShowErrorMessageActionTypeArray.
        /// </summary>
        [SerializeField]
        GameObject actionTypeAlertErrorMessageOffText;
        /// <summary>
        /// 募集コメント > エラー文言
        /// </summary>
        [Header("募集コメント > エラー文言")]
        [SerializeField]
        GameObject guildCommentErrorMessageText;



        /// <summary>
        /// True only when the first On object is active, which holds after
        /// OnSetAutoAcceptButtonViewType was called with 0.
        /// </summary>
        public bool IsAutoAccept
        {
            get { return autoAcceptOnButtonList[0].activeSelf ; }
        }

        /// <summary>
        /// Same rule as IsAutoAccept, using the first all-role recruiting On object.
        /// </summary>
        public bool IsRecruit
        {
            get { return subScriptionMemberOnButtonList[0].activeSelf; }
        }

        /// <summary>募集項目</summary>
        public int[] ActionList
        {
            // Delegates the conversion of the toggle states to a static helper on
            // BaseGuildUserConfigurationPopupParts.
            get { return BaseGuildUserConfigurationPopupParts.ConvertToggleListToIntArray(invitationActionTypeToggleList); }
        }

        /// <summary>パワー条件</summary>
        public int PowerType
        {
            // 入力フラグは1から始まる想定
            get { return powerDropdown.value + 1; }
        }

        /// <summary>ギルド戦参加時間</summary>
        public int JoinType
        {
            // Returns the dropdown index as is, matching SetGvgJoinDropdown, which sets the index
            // straight from the stored type.
            get { return gvgJoinDropdown.value; }
        }

        /// <summary>
        /// Zero-based like JoinType, with no offset applied.
        /// </summary>
        public int StyleType
        {
            get { return styleDropdown.value; }
        }

        public string SubscriptionComment
        {
            // Falls back to the placeholder's Text when the field is empty, so the placeholder
            // object must carry a Text component.
            get
            {
                // 未入力時はプレースホルダーを返す
                return (!string.IsNullOrEmpty(this.commentInputField.text))
                    ? this.commentInputField.text
                    : this.commentInputField.placeholder.GetComponent<Text>().text;
            }
        }

        /// <summary>
        /// 描画(PopupView継承)
        /// </summary>
        /// <param name="data">ギルドモデル GuildModel</param>
        /// <param name="action"></param>
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            // Data that is not a GuildModel becomes null here, and Initialize then throws on its
            // first member access before DoShow runs.
            GuildModel guildModel = data as GuildModel;
            Initialize(guildModel);

            // The controls are filled before the popup is shown, so it opens with the guild's
            // current values.
            base.DoShow(container, action);
        }

        /// <summary>初期化</summary>
        public void Initialize(GuildModel guildModel)
        {
            // 自動承認
            int autoAcceptButtonViewType = (guildModel.GuildDataModel.IsAutoAccept == true)
                ? (int)UserConfigAutoAcceptEnum.AUTO_ACCEPT_ON
                : (int)UserConfigAutoAcceptEnum.AUTO_ACCEPT_OFF;

            // 全職業勧誘希望
            int subscriptionMemberButtonViewType = (guildModel.GuildDataModel.IsRecruit == true)
                ? (int)UserConfigSubscriptionMemberEnum.SUBSCRIPTION_MEMBER_ON
                : (int)UserConfigSubscriptionMemberEnum.SUBSCRIPTION_MEMBER_OFF;

            // The bool-to-index mapping above feeds this call, and IsAutoAccept later reads the
            // result back from the first On object.
            OnSetAutoAcceptButtonViewType(autoAcceptButtonViewType);                            // 自動承認
            OnSetSubScriptionMemberButtonViewType(subscriptionMemberButtonViewType);            // 全職業勧誘希望

            // Passes the guild's chosen action ids together with the labels from the guild config.
            OnSetInvitationActionTogglelistViewType(guildModel.SubscriptionActionTypeList,      // 招待方法
                guildModel.GuildConfigModel.SubscriptionActionTypeList);
            SetPowerDropdown(guildModel.GuildDataModel.SubscriptionPowerType,                   // パワー条件
                guildModel.GuildConfigModel.SubscriptionPowerTypeList);
            SetGvgJoinDropdown(guildModel.GuildDataModel.SubscriptionGvgJoinType,               // ギルド戦参加時間
                guildModel.GuildConfigModel.SubscriptionGvgJoinTypeList);
            SetStyleDropdown(guildModel.GuildDataModel.SubscriptionStyleType,                   // スタイル
                guildModel.GuildConfigModel.SubscriptionStyleTypeList);
            SetSubscriptionComment(                                                             // 募集コメント
                guildModel.GuildDataModel.SubscriptionComment,
                guildModel.GuildConfigModel.MaxSubscriptionCommentLength);
        }

        /// <summary>募集項目　警告メッセージ表示文言を設置</summary>
        private void SetErrorText()
        {
            // Builds one warning text for both the On and Off objects, with the required minimum
            // of one filled into the format.
            string actionTypeArrayAlertErrorMessage = string.Format("必須選擇{0}項目以上", 1);
            this.actionTypeAlertErrorMessageOnText.GetComponent<Text>().text = actionTypeArrayAlertErrorMessage;
            this.actionTypeAlertErrorMessageOffText.GetComponent<Text>().text = actionTypeArrayAlertErrorMessage;
        }
        /// <summary>ギルドコメント　警告メッセージ表示</summary>
        public void OnOpenGuildCommentCheckErrorMessage(string message)
        {
            // Sets the text and shows the message; this class has no call that hides it again.
            this.guildCommentErrorMessageText.GetComponent<Text>().text = message;
            this.guildCommentErrorMessageText.SetActive(true);
        }
        /// <summary>募集項目　警告メッセージ表示</summary>
        public void OnShowErrorMessageActionTypeArray(string message)
        {
            // 警告文の表示非表示
            bool showFlag = !string.IsNullOrEmpty(message);
            // Only the emptiness of message matters: a non-empty one shows the On object and hides
            // the Off one. The words shown come from SetErrorText, not from message.
            this.actionTypeAlertErrorMessageOnText.SetActive(showFlag);
            this.actionTypeAlertErrorMessageOffText.SetActive(!showFlag);
        }

        public void OnSetAutoAcceptButtonViewType(int autoAcceptType)
        {
            // Loops over the Off list length and indexes the On list the same way, so the On list
            // must be at least as long. Index autoAcceptType gets its On object shown, and every
            // other index gets its Off object.
            for (int i = 0; i < this.autoAcceptOffButtonList.Length; i++)
            {
                this.autoAcceptOffButtonList[i].SetActive(i != autoAcceptType);
                this.autoAcceptOnButtonList[i].SetActive(i == autoAcceptType);
            }
        }

        /// <summary>
        /// Uses the same On/Off pairing as the auto-accept buttons, and also shows the gray-out
        /// image for every type other than SUBSCRIPTION_MEMBER_ON.
        /// </summary>
        public void OnSetSubScriptionMemberButtonViewType(int subScriptionMemberType)
        {
            for (int i = 0; i < this.subScriptionMemberOffButtonList.Length; i++)
            {
                this.subScriptionMemberOffButtonList[i].SetActive(i != subScriptionMemberType);
                this.subScriptionMemberOnButtonList[i].SetActive(i == subScriptionMemberType);
            }

            //グレーアウト処理
            this.grayedOutImage.SetActive(subScriptionMemberType != (int)UserConfigSubscriptionMemberEnum.SUBSCRIPTION_MEMBER_ON);
        }

        /// <summary>勧誘希望（招待方法）選択</summary>
        /// <param name="invitationActionTypeList"></param>
        /// <param name="configList"></param>
        public void OnSetInvitationActionTogglelistViewType(List<int> invitationActionTypeList, List<string> configList)
        {
            for(int i = 0; i < this.invitationActionTypeToggleList.Length; i++)
            {
                // Action ids are one-based, so toggle i is on when id i + 1 is listed; with ids 1
                // and 3 and three toggles, toggles 0 and 2 are on.
                this.invitationActionTypeToggleList[i].isOn = invitationActionTypeList.Contains(i + 1);
                // Labels skip config entry 0, so configList needs at least one more entry than
                // there are toggles.
                this.invitationActionTypeToggleList[i].GetComponentInChildren<Text>().text = configList[i + 1];
            }
        }

        /// <summary>パワー選択</summary>
        /// <param name="powerType"></param>
        /// <param name="configList"></param>
        public void SetPowerDropdown(int powerType, List<int> configList)
        {
            List<string> powerList = new List<string>();
            // Starts at 1, so config entry 0 gets no option; a config of 0, 1000, 5000 gives the
            // options 1000以上 and 5000以上.
            for (int i = 1; i < configList.Count; i++)
            {
                powerList.Add(string.Format("{0}以上", configList[i].ToString()));
            }

            // Clearing first stops repeated Initialize calls from stacking duplicate options.
            this.powerDropdown.ClearOptions();
            this.powerDropdown.AddOptions(powerList);
            // Converts the one-based stored type to the zero-based index; type 2 with the config
            // above selects 5000以上, and PowerType then returns 1 + 1 = 2.
            this.powerDropdown.value = (powerType - 1);
            // Updates the caption to match the index just assigned.
            this.powerDropdown.RefreshShownValue();
        }

        /// <summary>ギルド戦参加時間選択</summary>
        /// <param name="gvgJoinType"></param>
        /// <param name="configList"></param>
        public void SetGvgJoinDropdown(int gvgJoinType, List<string> configList)
        {
            this.gvgJoinDropdown.ClearOptions();
            this.gvgJoinDropdown.AddOptions(configList);
            // Unlike power, the stored type is used as the index directly, and every config entry
            // becomes an option.
            this.gvgJoinDropdown.value = gvgJoinType;
            this.gvgJoinDropdown.RefreshShownValue();
        }

        /// <summary>スタイル選択</summary>
        /// <param name="styleType"></param>
        /// <param name="configList"></param>
        public void SetStyleDropdown(int styleType, List<string> configList)
        {
            this.styleDropdown.ClearOptions();
            this.styleDropdown.AddOptions(configList);
            // Same zero-based mapping as the guild-battle join dropdown.
            this.styleDropdown.value = styleType;
            this.styleDropdown.RefreshShownValue();
        }

        /// <summary>募集コメントを設置</summary>
        public void SetSubscriptionComment(string subscriptionComment, int maxSubscriptionCommentLength)
        {
            this.commentInputField.text = subscriptionComment;
            // The limit and its label both come from the guild config; a limit of 200 shows
            // 最多200個字.
            this.commentInputField.characterLimit = maxSubscriptionCommentLength;                               // 最大文字数
            this.guildCommentMaxCountText.text = string.Format("最多{0}個字", maxSubscriptionCommentLength);    // 最大文字数テキスト表示
        }

        /// <summary>募集コメント　空白除去</summary>
        public void SubscriptionCommentOnEndEdit()
        {
            // Strips leading and trailing whitespace; a comment of only spaces becomes empty, so
            // SubscriptionComment then returns the placeholder text.
            this.commentInputField.text = this.commentInputField.text.Trim();
        }
    }
}
