/*
 * Limit-break panel for the colosseum support skill. The current and after-limit-break max-level
 * views are assigned in the inspector, and this class only shows the panel.
 */
using UnityEngine;

namespace Alice.View.Card
{
    /// <summary>
    /// コロシアム補助スキルの限界突破表示：最大レベルと限界突破後の最大レベル
    /// </summary>
    public class LimitBreakGvgSupportSkillView : MonoBehaviour
    {
        //　最大レベル値View
        [SerializeField] [Header("---コロシアム補助スキル > 限界突破 > ステータス---")] private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;

        //　=== 限界突破後 ===
        //　最大レベル値View
        [SerializeField] private AfterGvgSupportSkillMaxLevelValue afterGvgSupportSkillMaxLevelValue;

        /// <summary>
        /// 限界突破表示に切り替える
        /// </summary>
        public void SetLimitBreakGvgSupportSkillView()
        {
            // Only this object is activated; the two value views keep what they already show.
            gameObject.SetActive(true);
        }
    }
}
