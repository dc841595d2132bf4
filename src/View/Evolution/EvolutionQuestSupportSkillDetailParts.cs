/*
 * Writes the name and description of one quest support skill row. Visibility is left to the
 * caller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionQuestSupportSkillDetailParts : MonoBehaviour
    {
        [Header("モノガタリ補助スキル")]
        [SerializeField] private Text questSupportSkillNameValueText;
        [SerializeField] private Text questSupportSkillDetailValueText;

        /// <summary>
        /// Only the two strings are written.
        /// </summary>
        public void SetWeaponEvolutionQuestSkillView(
            int questSupportSkillMstId,
            string questSupportSkillNameValueString,
            string questSupportSkillDetailValueString)
        {
            questSupportSkillNameValueText.text = questSupportSkillNameValueString;
            questSupportSkillDetailValueText.text = questSupportSkillDetailValueString;
        }
    }
}
