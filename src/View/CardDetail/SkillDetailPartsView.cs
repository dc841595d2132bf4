/*
 * Holds Text components, assigned in the Inspector, for a skill's name, level, range, SP cost and
 * description, and lets callers set each one from a string. Each setter logs an error with this
 * component as context when given null, and leaves the existing text unchanged. An empty string is
 * accepted and clears the shown text.
 */
using UnityEngine;
using Alice.Model.User;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// スキルにカテゴライズされているオブジェクトを表示するクラス
    /// </summary>
    public class SkillDetailPartsView : MonoBehaviour {
        /// <summary>
        /// スキル名テキスト
        /// </summary>
        [SerializeField]
        private Text skillNameValueText;

        /// <summary>
        /// スキルレベルテキスト
        /// </summary>
        [SerializeField]
        private Text skillLevelValueText;

        /// <summary>
        /// スキル効果範囲テキスト
        /// </summary>
        [SerializeField]
        private Text skillRangeValueText;

        /// <summary>
        /// スキル消費SPテキスト
        /// </summary>
        [SerializeField]
        private Text skillUseSpValueText;

        /// <summary>
        /// スキル説明文テキスト
        /// </summary>
        [SerializeField]
        private Text skillDescriptionText;


        /// <summary>
        /// スキル名の値テキストを設定
        /// </summary>
        public void SetSkillNameText(string skillNameValueString)
        {
            if(skillNameValueString == null)
            {
                // Passing this as the context lets a click on the log entry select this object in
                // the editor.
                Debug.LogError("スキル名が存在しない", this);
                return;
            }

            // This throws if the field was left unassigned in the Inspector, which is the same for
            // every setter below.
            skillNameValueText.text = skillNameValueString;
        }


        /// <summary>
        /// スキルレベルの値テキストを設定
        /// </summary>
        public void SetSkillLevelText(string skillLevelValueString){
            if(skillLevelValueString == null)
            {
                Debug.LogError("スキルレベル値が存在しない", this);
                return;
            }

            // Level is taken as already-formatted text, so any number formatting is done by the
            // caller.
            skillLevelValueText.text = skillLevelValueString;
        }


        /// <summary>
        /// スキル効果範囲の値テキストを設定
        /// </summary>
        public void SetSkillRangeValueText(string skillRangeValueString){
            if(skillRangeValueString == null)
            {
                Debug.LogError("スキル効果範囲名が存在しない", this);
                return;
            }

            // A null value logs and returns, so the range keeps whatever text it showed before.
            skillRangeValueText.text = skillRangeValueString;
        }


        /// <summary>
        /// スキル消費SPの値テキストを設定
        /// </summary>
        public void SetSkillUseSpValueText(string skillUseSpValueString){
            if(skillUseSpValueString == null)
            {
                Debug.LogError("スキル消費SP値が存在しない", this);
                return;
            }

            // SP cost is also passed as text, so the caller converts the number to a string.
            skillUseSpValueText.text = skillUseSpValueString;
        }


        /// <summary>
        /// スキル説明文テキストを設定
        /// </summary>
        public void SetSkillSkillDescriptionText(string skillSkillDescriptionString){
            if(skillSkillDescriptionString == null)
            {
                Debug.LogError("スキル説明文が存在しない", this);
                return;
            }

            // The text is shown as given, and wrapping or overflow depends on the Text component's
            // own settings.
            skillDescriptionText.text = skillSkillDescriptionString;
        }
    }
}
