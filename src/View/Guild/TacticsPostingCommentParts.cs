/*
 * Manages the panel for writing a guild tactics description. Initialize stores the guild model,
 * fills the input field with the saved description and refreshes the counter.
 * SetCharacterCountValueText applies the configured length limit and renders "current / max",
 * coloring the current count by whether the edit text is empty. PostingComment is the value
 * GuildWriteTacticsDescriptionButton submits, and the remaining public methods handle UI events.
 */
using System;
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild 
{
    /// <summary>
    /// 作戦説明文投稿を管理するクラス
    /// </summary>
    public class TacticsPostingCommentParts : MonoBehaviour 
    {
        /// <summary>
        /// 作戦説明文パーツ
        /// </summary>
        [SerializeField]
        GameObject postingCommentParts;

        /// <summary>
        /// 作戦説明文投稿のInputField
        /// </summary>
        [SerializeField]
        InputField postingCommentInputField;

        /// <summary>
        /// 作戦説明文の文字数を示すテキスト
        /// </summary>
        [SerializeField]
        Text characterCountValueText;

        /// <summary>
        /// 作戦説明文投稿ボタン
        /// </summary>
        [SerializeField]
        GuildWriteTacticsDescriptionButton guildWriteTacticsDescriptionButton;

        /// <summary>
        /// 作戦説明文の編集テキスト
        /// </summary>
        [SerializeField]
        Text tacticsDescriptionInputFieldText;

        /// <summary>
        /// 板タイトルの編集テキスト
        /// </summary>
        [SerializeField]
        Text threadTitleInputFieldText;

        /// <summary>
        /// ギルド関連モデル
        /// </summary>
        GuildModel guildModel;

        /// <summary>
        /// 通常のテキストカラー
        /// </summary>
        string normalTextColor = "#382F28";

        /// <summary>
        /// 注意喚起のテキストカラー
        /// </summary>
        string cautionTextColor = "#B42F00";

        /// <summary>
        /// 投稿された作戦説明文
        /// </summary>
        public string PostingComment
        {
            get
            {
                // Whitespace-only input counts as empty here, so "   " falls through to the
                // placeholder. Non-blank input is returned untrimmed.
                if(!string.IsNullOrEmpty(postingCommentInputField.text.Trim()))
                {
                    return postingCommentInputField.text;
                }

                // Reads the Text component on the placeholder graphic, so the placeholder must
                // carry a Text component.
                return postingCommentInputField.placeholder.GetComponent<Text>().text;
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize(GuildModel guildModel)
        {
            // Must happen before the counter refresh, because SetCharacterCountValueText reads
            // guildModel, which is null until this assignment.
            this.guildModel = guildModel;
            SetTacticsDescriptionText(guildModel.GuildDataModel.TacticsDescription);
            SetCharacterCountValueText();
        }

        public void SetTacticsDescriptionText(string tacticsDescription)
        {
            postingCommentInputField.text = tacticsDescription;
        }

        /// <summary>
        /// 作戦説明文の文字数を示すテキスト設定
        /// </summary>
        public void SetCharacterCountValueText()
        {
            var maxTacticsDescriptionLength = guildModel.GuildConfigModel.MaxTacticsDescriptionLength;
            // Reapplying the limit on every refresh keeps the field matched to the configured
            // maximum, so typing stops at MaxTacticsDescriptionLength characters.
            postingCommentInputField.characterLimit = maxTacticsDescriptionLength;
            // Both counts use "#,0", so 1200 characters against a maximum of 2000 reads as 1,200 /
            // 2,000.
            var convertPostingCommentLength = string.Format("{0:#,0}", postingCommentInputField.text.Length);
            var convertMaxTacticsDescriptionLength = string.Format("{0:#,0}", maxTacticsDescriptionLength);

            // The color depends only on tacticsDescriptionInputFieldText being empty, not on the
            // count or the limit. When that text is empty, the count is drawn in the caution
            // color.
            if (tacticsDescriptionInputFieldText.text.Length == 0)
            {
                characterCountValueText.text = $"<color={cautionTextColor}>{convertPostingCommentLength}</color> / {convertMaxTacticsDescriptionLength}";
            }
            else 
            {
                characterCountValueText.text = $"<color={normalTextColor}>{convertPostingCommentLength}</color> / {convertMaxTacticsDescriptionLength}";
            }
        }

        /// <summary>
        /// タップしたとき、作戦説明文投稿パーツを閉じる
        /// </summary>
        public void OnClosePostingCommentParts()
        {
            // Only toggles visibility. The field text and counter are kept, so reopening shows the
            // previous entry.
            postingCommentParts.SetActive(false);
        }

        /// <summary>
        /// タップしたとき、作戦説明文投稿パーツを開く
        /// </summary>
        public void OnOpenPostingCommentParts()
        {
            postingCommentParts.SetActive(true);
        }

        #region OnEvent

        /// <summary>
        /// 作戦説明文投稿のInputField終了時のイベント
        /// </summary>
        public void PostingCommentOnEndEdit()
        {
            // Strips leading and trailing whitespace once editing ends, so a later PostingComment
            // read returns the trimmed text.
            postingCommentInputField.text = postingCommentInputField.text.Trim();
        }

        #endregion OnEvent 
    }
}
