/*
 * Shows a pickup's featured skill. SetUI writes a fixed label, the skill name and the icon sprite,
 * and is virtual, so subclasses may override it.
 */
using Alice.Model.Skill;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ピックアップの共通スキル表示ビュー
    /// </summary>
    public class GachaPickupCommonSkillView : MonoBehaviour
    {
        /// <summary>
        /// The label is a constant, so every call writes the same text whatever skill is passed.
        /// </summary>
        private const string skillLabelString = "注目技能";

        /// <summary>
        /// スキルラベルテキスト
        /// </summary>
        [SerializeField]
        protected Text skillLabelText;

        /// <summary>
        /// スキル名
        /// </summary>
        [SerializeField]
        Text skillNameText;

        /// <summary>
        /// スキルイメージ
        /// </summary>
        [SerializeField]
        Image skillIconImage;

        /// <summary>
        /// スキルの情報表示
        /// </summary>
        /// <param name="skillName"></param>
        /// <param name="skillIcon"></param>
        public virtual void SetUI(string skillName, Sprite skillIcon)
        {
            skillLabelText.text = skillLabelString;
            skillNameText.text = skillName;
            skillIconImage.sprite = skillIcon;
        }
    }
}
