/*
 * Fills the colosseum support skill detail panel. One call to SetDeckCardGvgSupportSkillView hands
 * the skill's name, level, max level and description to four serialized value components, and each
 * component renders its own part. All four components must be assigned in the inspector, since
 * they default to null.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Card;

namespace Alice.View.Deck
{
    public class DeckCardGvgSupportSkillDetailParts : MonoBehaviour
    {
        [Header("コロシアム補助スキル")]
        [SerializeField]
        private GvgSupportSkillNameValue gvgSupportSkillNameValue = default;

        [SerializeField]
        private GvgSupportSkillLevelValue gvgSupportSkillLevelValue = default;

        [SerializeField]
        private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue = default;

        [SerializeField]
        private GvgSupportSkillDetailValue gvgSupportSkillDetailValue = default;

        /// <summary>
        /// Each value is forwarded unchanged to its own component, and any formatting or comparison
        /// between level and max level is left to those components.
        /// </summary>
        public void SetDeckCardGvgSupportSkillView(string skillNameValueString, int skillLevelValueNum, int skillMaxLevelValueNum, string skillDetailValueString)
        {
            gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView(skillNameValueString);
            gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(skillLevelValueNum);
            gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(skillMaxLevelValueNum);
            gvgSupportSkillDetailValue.SetGvgSupportSkillDetailValueView(skillDetailValueString);
        }
    }
}
