/*
 * Writes the after-evolution story support skill's name and detail. The name takes the first
 * colour when the skill id is unchanged and the second colour when it differs.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionAfterQuestSupportSkillDetailParts : MonoBehaviour
    {
        #region SerializedField

        [SerializeField]
        [Header("モノガタリ補助スキル")]
        private Text afterQuestSupportSkillNameValueText;

        [SerializeField]
        private Text afterQuestSupportSkillDetailValueText;

        #endregion SerializedField

        #region Public method.

        /// <summary>
        /// Takes only the ids, the name and the detail; no SP, range or view toggling is involved.
        /// </summary>
        public void SetWeaponEvolutionQuestSkillView(int questSupportSkillMstId, int afterQuestSupportSkillMstId,
            string aftetQuestSupportSkillNameValueString, string afterQuestSupportSkillDetailValueString)
        {
            if (questSupportSkillMstId == afterQuestSupportSkillMstId)
            {
                afterQuestSupportSkillNameValueText.text = ViewDefine.ColorText(aftetQuestSupportSkillNameValueString, "382F28");
            }
            else
            {
                afterQuestSupportSkillNameValueText.text = ViewDefine.ColorText(aftetQuestSupportSkillNameValueString, "B42F00");
            }

            // The detail text is written regardless of the id comparison.
            afterQuestSupportSkillDetailValueText.text = afterQuestSupportSkillDetailValueString;
        }

        #endregion Public method.
    }
}
