/*
 * Limit-break panel for the story support skill. The current and after-limit-break max-level views
 * are assigned in the inspector, and this class only shows the panel.
 */
using UnityEngine;

namespace Alice.View.Card
{
    /// <summary>
    /// モノガタリ補助スキルの限界突破表示：最大レベルと限界突破後の最大レベル
    /// </summary>
    public class LimitBreakQuestSupportSkillView : MonoBehaviour
    {
        //　最大レベル値View
        [SerializeField] [Header("---モノガタリ補助スキル > 限界突破 > ステータス---")] private QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;

        //　=== 限界突破後 ===
        //　最大レベル値View
        [SerializeField] private AfterQuestSupportSkillMaxLevelValue afterQuestSupportSkillMaxLevelValue;

        /// <summary>
        /// 限界突破表示に切り替える
        /// </summary>
        public void SetLimitBreakQuestSupportSkillView()
        {
            // Only this object is activated; the two value views keep what they already show.
            gameObject.SetActive(true);
        }
    }
}
