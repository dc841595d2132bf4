/*
 * Edits a guild's name, recruiting comment and colosseum time slot inside a popup. Show takes a
 * GuildModel, and Initialize copies its name and description into the input fields, labels each
 * time toggle with a timetable start time, sets character limits from the guild config, and turns
 * on the toggle for the first stored time type. The guildName, guildComment and gvgTypeArray
 * getters read the current UI state back out on each access. End-of-edit handlers tidy the name
 * and comment, and the error methods put a message into an error object and show it.
 */
using System;
using System.Collections.Generic;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class BasicConfigurationPopupParts : PopupView
    {
        [SerializeField]
        private InputField guildNameInputField;
        [SerializeField]
        private InputField guildCommentInputField;

        [SerializeField]
        private Text guildNameMaxCountText;
        [SerializeField]
        private Text guildCommentMaxCountText;

        [SerializeField]
        private Toggle[] gvgTimeTogglelist; // コロシアム時間帯選択
        [SerializeField]
        private List<Text> gvgTimeLabelList;

        [Header("ギルド名前 > エラー文言")]
        [SerializeField]
        private GameObject guildNameErrorMessageText;

        [Header("コロシアム時間 > 注意文言")]
        [SerializeField]
        private GameObject gvgTimeErrorMessageOnText;
        [SerializeField]
        private GameObject gvgTimeErrorMessageOffText;

        [Header("コメント > エラー文言")]
        [SerializeField]
        private GameObject guildCommentErrorMessageText;

        // UI値

        /// <summary>
        /// ギルド名
        /// GUI値取得
        /// </summary>
        public string guildName
        {
            get
            {
                return guildNameInputField.text;
            }
        }

        /// <summary>
        /// ギルド応募コメント
        /// GUI値取得
        /// </summary>
        public string guildComment
        {
            get
            {
                // Only the emptiness check uses the trimmed text; a non-blank comment is returned
                // untrimmed. A comment of spaces alone, such as "   ", counts as blank, and the
                // placeholder's text is returned in its place.
                var isOmitted = string.IsNullOrEmpty(guildCommentInputField.text.Trim());
                if (!isOmitted)
                {
                    return guildCommentInputField.text;
                }
                return guildCommentInputField.placeholder.GetComponent<Text>().text;
            }
        }

        /// <summary>
        /// コロシアム時間タイプ
        /// GUI値取得
        /// </summary>
        public int[] gvgTypeArray
        {
            get
            {
                List<int> gvgTimeTypeList = new List<int>();
                // Each toggle's array index is its time type: with four toggles where 0 and 2 are
                // on, the result is [0, 2], and with none on it is an empty array.
                for (int i = 0; i < gvgTimeTogglelist.Length; i++)
                {
                    if (gvgTimeTogglelist[i].isOn)
                    {
                        gvgTimeTypeList.Add(i);
                    }
                }
                return gvgTimeTypeList.ToArray();
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // data must be a GuildModel; any other type becomes null through the as cast, and
            // Initialize then reads from it.
            GuildModel guildModel = data as GuildModel;
            Initialize(guildModel);

            DoShow(container, action);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(GuildModel guildModel)
        {
            guildNameInputField.text = guildModel.GuildDataModel.GuildName;
            guildCommentInputField.text = guildModel.GuildDataModel.GuildDescription;

            SetGvgTimeLabelList(guildModel.GvgConfigModel);
            SetMaxLength(guildModel.GuildConfigModel);

            // With an empty time list the method logs a warning and returns before touching the
            // toggles, which keep their earlier state; the texts, labels and limits set above
            // still apply.
            if (guildModel.GvgTimeTypeList.Count <= 0)
            {
                Debug.LogWarning("GVG時間の設定数が不正です");
                return;
            }
            // Only the first stored time type selects a toggle; any later entries are ignored.
            int guildGvgTimeType = guildModel.GvgTimeTypeList[0];

            SetGvgTimeTogglelistViewType(guildGvgTimeType);
        }

        /// <summary>
        ///　コロシアム時間帯の表示を更新
        /// </summary>
        private void SetGvgTimeLabelList(GvgConfigModel gvgConfigModel)
        {
            // Labels are matched to timetables by position, so label i shows the start time of
            // timetable i in the current culture's short time format.
            for (int i = 0; i < gvgTimeLabelList.Count; i++)
            {
                var timeModel = gvgConfigModel.GetGvgTimetable(i);
                gvgTimeLabelList[i].text = timeModel.battleStartTime.ToShortTimeString();
            }
        }

        private void SetMaxLength(GuildConfigModel guildConfigModel)
        {
            // ギルド名の最大文字数修正
            guildNameMaxCountText.text = string.Format("最多{0}個字", guildConfigModel.MaxGuildNameLength);
            // The input limit follows the config value. The end-of-edit trim below uses the same
            // limit.
            guildNameInputField.characterLimit = guildConfigModel.MaxGuildNameLength;

            // ギルド応募コメントの最大文字数修正
            guildCommentMaxCountText.text = string.Format("最多{0}個字", guildConfigModel.MaxGuildDescriptionLength);
            guildCommentInputField.characterLimit = guildConfigModel.MaxGuildDescriptionLength;
        }

        /// <summary>
        /// コロシアム時間の初期化処理
        /// </summary>
        public void SetGvgTimeTogglelistViewType(int gvgTimeTypeNum01)
        {
            // 一度OFFにする
            for (int i = 0; i < gvgTimeTogglelist.Length; i++)
            {
                // Every toggle is cleared before one is set, so exactly one ends up on. The
                // argument is an index into the toggle array: with four toggles, 2 turns on only
                // the third, and a value outside 0 to 3 throws after the others are already
                // cleared.
                gvgTimeTogglelist[i].isOn = false;
            }
            gvgTimeTogglelist[gvgTimeTypeNum01].isOn = true;
        }

        /// <summary>
        /// ギルド名　エラーダイアログ
        /// POPUP制御
        /// </summary>
        public void OnOpenGuildNameCheckErrorMessage(string message)
        {
            // The error object must carry a Text component, and nothing in this class hides it
            // again once shown.
            guildNameErrorMessageText.GetComponent<Text>().text = message;
            guildNameErrorMessageText.SetActive(true);
        }

        /// <summary>
        /// ギルド応募コメント　エラーダイアログ
        /// POPUP制御
        /// </summary>
        public void OnOpenGuildCommentCheckErrorMessage(string message)
        {
            guildCommentErrorMessageText.GetComponent<Text>().text = message;
            guildCommentErrorMessageText.SetActive(true);
        }

        /// <summary>
        /// ギルド名　不正文字列の取り除き
        /// </summary>
        public void GuildNameOnEndEdit()
        {
            // The pattern matches a half-width space or a full-width ideographic space anywhere in
            // the name, so "Ab Cd" becomes "AbCd" rather than only being trimmed at the ends.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[ 　]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            guildNameInputField.text = regex.Replace(guildNameInputField.text, string.Empty);

            // The name is cut to the input field's character limit after the spaces are removed.
            // A limit of 0 means no limit.
            int guildNameMaxCount = guildNameInputField.characterLimit;
            if (guildNameMaxCount > 0 && guildNameInputField.text.Length > guildNameMaxCount)
            {
                // With a limit of 8, "ABCDEFGHIJ" becomes "ABCDEFGH"; because spaces are removed
                // first, only the remaining characters count toward the limit.
                guildNameInputField.text = guildNameInputField.text.Substring(0, guildNameMaxCount);
            }
        }

        /// <summary>
        /// ギルド応募コメント　不正文字列の取り除き
        /// </summary>
        public void GuildCommentOnEndEdit()
        {
            // Only leading and trailing white space is removed, full-width spaces included; unlike
            // the name, spaces inside the comment are kept.
            guildCommentInputField.text = guildCommentInputField.text.Trim();
        }
    }
}
