/*
 * Writes fixed text strings into the quest support skill name, detail and after-evolution name
 * views through their setter methods.
 */
using Aries.Common;
using Alice.View.Card;
using UnityEngine;

namespace Alice.View.Evolution
{
    public class QuestSupportSkillStatusView:MonoBehaviour
    {
        [HeaderAttribute ("モノガタリ補助スキル")]
        [SerializeField]
        private QuestSupportSkillNameValue questSupportSkillNameValue;
        [SerializeField]
        private QuestSupportSkillDetailValue questSupportSkillDetailValue;

        [Header ("進化後モノガタリ補助スキル")]
        [SerializeField]
        private AfterQuestSupportSkillNameValue afterQuestSupportSkillNameValue;

        /// <summary>
        /// Unity calls Start once before the component's first frame update, so the labels are
        /// filled before they are first drawn.
        /// </summary>
        private void Start ()
        {
            Initialize();
        }

        /// <summary>
        /// Public, so a caller can run it again after Start to put the same fixed strings back.
        /// </summary>
        public void Initialize ()
        {
            questSupportSkillNameValue.SetQuestSupportSkillNameValueView("物語技能名稱");
            questSupportSkillDetailValue.SetQuestSupportSkillDetailValueView("物語技能內容");
            afterQuestSupportSkillNameValue.SetAfterQuestSupportSkillNameValueView("進化後物語技能名稱");
        }
    }
}
