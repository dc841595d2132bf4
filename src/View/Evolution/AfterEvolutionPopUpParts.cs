/*
 * Popup shown after evolution, displaying four skill groups (front, back, auto and quest), each
 * with name, level, effect range, SP cost and description text. Awake fills every field with
 * placeholder text so the layout shows something before real values arrive. Callers then overwrite
 * fields one at a time through the public setters. Each setter accepts any non-null string,
 * including an empty one; on null it logs an error against this component and keeps the previous
 * text. HideCommonCardSkillPopUp closes the popup by deactivating its GameObject.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution {
    /// <summary>
    /// Inherits from PopupView but adds no Show override; its text fields change only through the
    /// setters below.
    /// </summary>
    public class AfterEvolutionPopUpParts : PopupView {
        /// <summary>
        /// 前衛スキル名値テキスト
        /// </summary>
        [SerializeField]
        private Text frontSkillNameValueText;

        /// <summary>
        /// 前衛スキルレベル値テキスト
        /// </summary>
        [SerializeField]
        private Text frontSkillLevelValueText;

        /// <summary>
        /// 前衛スキル効果範囲値テキスト
        /// </summary>
        [SerializeField]
        private Text frontSkillRangeValueText;

        /// <summary>
        /// 前衛スキル消費SP値テキスト
        /// </summary>
        [SerializeField]
        private Text frontSkillUseSpValueText;

        /// <summary>
        /// 前衛スキル説明文テキスト
        /// </summary>
        [SerializeField]
        private Text frontSkillDescriptionText;

        /// <summary>
        /// 後衛スキル名値テキスト
        /// </summary>
        [SerializeField]
        private Text backSkillNameValueText;

        /// <summary>
        /// 後衛スキルレベル値テキスト
        /// </summary>
        [SerializeField]
        private Text backSkillLevelValueText;

        /// <summary>
        /// 後衛スキル効果範囲値テキスト
        /// </summary>
        [SerializeField]
        private Text backSkillRangeValueText;

        /// <summary>
        /// 後衛スキル消費SP値テキスト
        /// </summary>
        [SerializeField]
        private Text backSkillUseSpValueText;

        /// <summary>
        /// 後衛スキル説明文テキスト
        /// </summary>
        [SerializeField]
        private Text backSkillDescriptionText;

        /// <summary>
        /// 自動スキル名値テキスト
        /// </summary>
        [SerializeField]
        private Text autoSkillNameValueText;

        /// <summary>
        /// 自動スキルレベル値テキスト
        /// </summary>
        [SerializeField]
        private Text autoSkillLevelValueText;

        /// <summary>
        /// 自動スキル効果範囲値テキスト
        /// </summary>
        [SerializeField]
        private Text autoSkillRangeValueText;

        /// <summary>
        /// 自動スキル消費SP値テキスト
        /// </summary>
        [SerializeField]
        private Text autoSkillUseSpValueText;

        /// <summary>
        /// 自動スキル説明文テキスト
        /// </summary>
        [SerializeField]
        private Text autoSkillDescriptionText;
        /// <summary>
        /// クエストスキル名値テキスト
        /// </summary>
        [SerializeField]
        private Text questSkillNameValueText;

        /// <summary>
        /// クエストスキルレベル値テキスト
        /// </summary>
        [SerializeField]
        private Text questSkillLevelValueText;

        /// <summary>
        /// クエストスキル効果範囲値テキスト
        /// </summary>
        [SerializeField]
        private Text questSkillRangeValueText;

        /// <summary>
        /// クエストスキル消費SP値テキスト
        /// </summary>
        [SerializeField]
        private Text questSkillUseSpValueText;

        /// <summary>
        /// クエストスキル説明文テキスト
        /// </summary>
        [SerializeField]
        private Text questSkillDescriptionText;

        /// <summary>
        /// 初期化
        /// </summary>
        void Awake() {
            // デバッグ用
            this.SetFrontSkillNameText("無意義字串");
            // Awake runs as soon as the object is first activated, before callers set values, so
            // these placeholders are replaced by any real values set afterwards.
            this.SetFrontSkillLevelText("00");
            // Range and description fields get the same placeholder string as the names, and
            // numeric fields get "00". Every placeholder is non-null, so none of these calls
            // reaches the error branch.
            this.SetFrontSkillRangeValueText("無意義字串");
            this.SetFrontSkillUseSpValueText("00");
            this.SetFrontSkillSkillDescriptionText("無意義字串");
            // Back skill placeholders are set in the same name, level, range, SP, description
            // order as the front group.
            this.SetBackSkillNameText("無意義字串");
            this.SetBackSkillLevelText("00");
            this.SetBackSkillRangeValueText("無意義字串");
            this.SetBackSkillUseSpValueText("00");
            this.SetBackSkillSkillDescriptionText("無意義字串");
            // Auto skill placeholders follow the same pattern.
            this.SetAutoSkillNameText("無意義字串");
            this.SetAutoSkillLevelText("00");
            this.SetAutoSkillRangeValueText("無意義字串");
            this.SetAutoSkillUseSpValueText("00");
            this.SetAutoSkillSkillDescriptionText("無意義字串");
            // Quest skill placeholders; once they are set, all twenty text fields hold a
            // placeholder.
            this.SetQuestSkillNameText("無意義字串");
            this.SetQuestSkillLevelText("00");
            this.SetQuestSkillRangeValueText("無意義字串");
            this.SetQuestSkillUseSpValueText("00");
            this.SetQuestSkillSkillDescriptionText("無意義字串");
        }
        /// <summary>
        /// 進化後ポップアップ非表示
        /// </summary>
        public void HideCommonCardSkillPopUp() {
            // Only the GameObject is deactivated. Awake runs once per object, so reactivating the
            // popup does not restore the placeholders, and the texts keep the last values set.
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// 進化後ポップアップ前衛スキル名値をセット
        /// </summary>
        /// <param name="frontSkillNameValueString">前衛スキル名値文字列</param>
        public void SetFrontSkillNameText(string frontSkillNameValueString) {
            // Only null is rejected; an empty string passes and blanks the visible name. The
            // logged message is specific to this field, and the text is left as it was.
            if(frontSkillNameValueString == null) {
                Debug.LogError("前衛スキル名が存在しない",this);
                return;
            }

            frontSkillNameValueText.text = frontSkillNameValueString;
        }

        /// <summary>
        /// 進化後ポップアップ前衛スキルレベル値値をセット
        /// </summary>
        /// <param name="frontSkillLevelValueString">前衛スキルレベル値値文字列</param>
        public void SetFrontSkillLevelText(string frontSkillLevelValueString) {
            // The level arrives already formatted as a string, so any text, such as "00" from
            // Awake, is shown verbatim with no numeric check.
            if(frontSkillLevelValueString == null) {
                Debug.LogError("前衛スキルレベル値が存在しない",this);
                return;
            }

            frontSkillLevelValueText.text = frontSkillLevelValueString;
        }

        /// <summary>
        /// 進化後ポップアップ前衛スキル効果範囲名値をセット
        /// </summary>
        /// <param name="frontSkillRangeValueString">前衛スキル効果範囲名値文字列</param>
        public void SetFrontSkillRangeValueText(string frontSkillRangeValueString) {
            // Same null-only guard; the range text is shown exactly as given.
            if(frontSkillRangeValueString == null) {
                Debug.LogError("前衛スキル効果範囲名が存在しない",this);
                return;
            }

            frontSkillRangeValueText.text = frontSkillRangeValueString;
        }

        /// <summary>
        /// 進化後ポップアップ前衛スキル消費SP値値をセット
        /// </summary>
        /// <param name="frontSkillUseSpValueString">前衛スキル消費SP値値文字列</param>
        public void SetFrontSkillUseSpValueText(string frontSkillUseSpValueString) {
            // SP cost is taken as a string too, so callers handle any number formatting. Null logs
            // and leaves the old value.
            if(frontSkillUseSpValueString == null) {
                Debug.LogError("前衛スキル消費SP値が存在しない",this);
                return;
            }

            frontSkillUseSpValueText.text = frontSkillUseSpValueString;
        }

        /// <summary>
        /// 進化後ポップアップ前衛スキル説明文をセット
        /// </summary>
        /// <param name="frontSkillSkillDescriptionString">前衛スキル説明文文字列</param>
        public void SetFrontSkillSkillDescriptionText(string frontSkillSkillDescriptionString) {
            // Descriptions are assigned unchanged, with no trimming or length limit applied here.
            if(frontSkillSkillDescriptionString == null) {
                Debug.LogError("前衛スキル説明文が存在しない",this);
                return;
            }

            frontSkillDescriptionText.text = frontSkillSkillDescriptionString;
        }

        /// <summary>
        /// 進化後ポップアップ後衛スキル名値をセット
        /// </summary>
        /// <param name="backSkillNameValueString">後衛スキル名値文字列</param>
        public void SetBackSkillNameText(string backSkillNameValueString) {
            // The back skill setters mirror the front ones field for field; this one guards the
            // back skill name against null.
            if(backSkillNameValueString == null) {
                Debug.LogError("後衛スキル名が存在しない",this);
                return;
            }

            backSkillNameValueText.text = backSkillNameValueString;
        }

        /// <summary>
        /// 進化後ポップアップ後衛スキルレベル値値をセット
        /// </summary>
        /// <param name="backSkillLevelValueString">後衛スキルレベル値値文字列</param>
        public void SetBackSkillLevelText(string backSkillLevelValueString) {
            // Back skill level is shown verbatim; null logs and keeps the previous text.
            if(backSkillLevelValueString == null) {
                Debug.LogError("後衛スキルレベル値が存在しない",this);
                return;
            }

            backSkillLevelValueText.text = backSkillLevelValueString;
        }

        /// <summary>
        /// 進化後ポップアップ後衛スキル消費SP値値をセット
        /// </summary>
        /// <param name="backSkillUseSpValueString">後衛スキル消費SP値値文字列</param>
        public void SetBackSkillUseSpValueText(string backSkillUseSpValueString) {
            // Each setter touches only its own Text field, so it does not matter in what order
            // callers invoke them.
            if(backSkillUseSpValueString == null) {
                Debug.LogError("後衛スキル消費SP値が存在しない",this);
                return;
            }

            backSkillUseSpValueText.text = backSkillUseSpValueString;
        }

        /// <summary>
        /// 進化後ポップアップ後衛スキル効果範囲名値をセット
        /// </summary>
        /// <param name="backSkillRangeValueString">後衛スキル効果範囲名値文字列</param>
        public void SetBackSkillRangeValueText(string backSkillRangeValueString) {
            // Back skill range uses the same null-only rule, so an empty string still clears the
            // field.
            if(backSkillRangeValueString == null) {
                Debug.LogError("後衛スキル効果範囲名が存在しない",this);
                return;
            }

            backSkillRangeValueText.text = backSkillRangeValueString;
        }

        /// <summary>
        /// 進化後ポップアップ後衛スキル説明文をセット
        /// </summary>
        /// <param name="backSkillSkillDescriptionString">後衛スキル説明文文字列</param>
        public void SetBackSkillSkillDescriptionText(string backSkillSkillDescriptionString) {
            // Back skill description is assigned unchanged when non-null.
            if(backSkillSkillDescriptionString == null) {
                Debug.LogError("後衛スキル説明文が存在しない",this);
                return;
            }

            backSkillDescriptionText.text = backSkillSkillDescriptionString;
        }

        /// <summary>
        /// 進化後ポップアップ自動スキル名値をセット
        /// </summary>
        /// <param name="autoSkillNameValueString">自動スキル名値文字列</param>
        public void SetAutoSkillNameText(string autoSkillNameValueString) {
            // The auto skill group starts here and repeats the name, level, SP, range and
            // description guards.
            if(autoSkillNameValueString == null) {
                Debug.LogError("自動スキル名が存在しない",this);
                return;
            }

            autoSkillNameValueText.text = autoSkillNameValueString;
        }

        /// <summary>
        /// 進化後ポップアップ自動スキルレベル値値をセット
        /// </summary>
        /// <param name="autoSkillLevelValueString">自動スキルレベル値値文字列</param>
        public void SetAutoSkillLevelText(string autoSkillLevelValueString) {
            // Auto skill level text is shown as passed; null logs against this component and
            // returns.
            if(autoSkillLevelValueString == null) {
                Debug.LogError("自動スキルレベル値が存在しない",this);
                return;
            }

            autoSkillLevelValueText.text = autoSkillLevelValueString;
        }

        /// <summary>
        /// 進化後ポップアップ自動スキル消費SP値値をセット
        /// </summary>
        /// <param name="autoSkillUseSpValueString">自動スキル消費SP値値文字列</param>
        public void SetAutoSkillUseSpValueText(string autoSkillUseSpValueString) {
            // Auto skill SP text is shown as passed, with no numeric validation.
            if(autoSkillUseSpValueString == null) {
                Debug.LogError("自動スキル消費SP値が存在しない",this);
                return;
            }

            autoSkillUseSpValueText.text = autoSkillUseSpValueString;
        }

        /// <summary>
        /// 進化後ポップアップ自動スキル効果範囲名値をセット
        /// </summary>
        /// <param name="autoSkillRangeValueString">自動スキル効果範囲名値文字列</param>
        public void SetAutoSkillRangeValueText(string autoSkillRangeValueString) {
            // Auto skill range text is rejected only for null.
            if(autoSkillRangeValueString == null) {
                Debug.LogError("自動スキル効果範囲名が存在しない",this);
                return;
            }

            autoSkillRangeValueText.text = autoSkillRangeValueString;
        }

        /// <summary>
        /// 進化後ポップアップ自動スキル説明文をセット
        /// </summary>
        /// <param name="autoSkillSkillDescriptionString">自動スキル説明文文字列</param>
        public void SetAutoSkillSkillDescriptionText(string autoSkillSkillDescriptionString) {
            // Auto skill description is assigned unchanged when non-null.
            if(autoSkillSkillDescriptionString == null) {
                Debug.LogError("自動スキル説明文が存在しない",this);
                return;
            }

            autoSkillDescriptionText.text = autoSkillSkillDescriptionString;
        }

        /// <summary>
        /// 進化後ポップアップクエストスキル名値をセット
        /// </summary>
        /// <param name="questSkillNameValueString">クエストスキル名値文字列</param>
        public void SetQuestSkillNameText(string questSkillNameValueString) {
            // The quest skill group repeats the same five guards for its own fields.
            if(questSkillNameValueString == null) {
                Debug.LogError("クエストスキル名が存在しない",this);
                return;
            }

            questSkillNameValueText.text = questSkillNameValueString;
        }

        /// <summary>
        /// 進化後ポップアップクエストスキルレベル値値をセット
        /// </summary>
        /// <param name="questSkillLevelValueString">クエストスキルレベル値値文字列</param>
        public void SetQuestSkillLevelText(string questSkillLevelValueString) {
            // Quest skill level text is shown verbatim; null leaves the placeholder or the earlier
            // value.
            if(questSkillLevelValueString == null) {
                Debug.LogError("クエストスキルレベル値が存在しない",this);
                return;
            }

            questSkillLevelValueText.text = questSkillLevelValueString;
        }

        /// <summary>
        /// 進化後ポップアップクエストスキル消費SP値値をセット
        /// </summary>
        /// <param name="questSkillUseSpValueString">クエストスキル消費SP値値文字列</param>
        public void SetQuestSkillUseSpValueText(string questSkillUseSpValueString) {
            // Quest skill SP text has the same null-only guard.
            if(questSkillUseSpValueString == null) {
                Debug.LogError("クエストスキル消費SP値が存在しない",this);
                return;
            }

            questSkillUseSpValueText.text = questSkillUseSpValueString;
        }

        /// <summary>
        /// 進化後ポップアップクエストスキル効果範囲名値をセット
        /// </summary>
        /// <param name="questSkillRangeValueString">クエストスキル効果範囲名値文字列</param>
        public void SetQuestSkillRangeValueText(string questSkillRangeValueString) {
            // Quest skill range text has the same null-only guard.
            if(questSkillRangeValueString == null) {
                Debug.LogError("クエストスキル効果範囲名が存在しない",this);
                return;
            }

            questSkillRangeValueText.text = questSkillRangeValueString;
        }

        /// <summary>
        /// 進化後ポップアップクエストスキル説明文をセット
        /// </summary>
        /// <param name="questSkillSkillDescriptionString">クエストスキル説明文文字列</param>
        public void SetQuestSkillSkillDescriptionText(string questSkillSkillDescriptionString) {
            // Last of the twenty setters. Like the others it is independent, so callers can update
            // any subset of fields and the rest keep their placeholders or earlier values.
            if(questSkillSkillDescriptionString == null) {
                Debug.LogError("クエストスキル説明文が存在しない",this);
                return;
            }

            questSkillDescriptionText.text = questSkillSkillDescriptionString;
        }
    }
}
