/*
 * Limit-break panel for the colosseum skill. The two max-level value views are assigned in the
 * inspector, and this class only makes the panel visible.
 */
using UnityEngine;

namespace Alice.View.Card
{
    /// <summary>
    /// コロシアムスキルの限界突破表示：最大レベルと限界突破後の最大レベル
    /// </summary>
    public class LimitBreakGvgSkillView : MonoBehaviour
    {
        //　最大レベル値View
        [SerializeField] [Header("---コロシアムスキル > 限界突破 > ステータス---")] private GvgSkillMaxLevelValue gvgSkillMaxLevelValue;

        //　=== 限界突破後 ===
        //　最大レベル値View
        [SerializeField] private AfterGvgSkillMaxLevelValue afterGvgSkillMaxLevelValue;

        /// <summary>
        /// 限界突破表示に切り替える
        /// </summary>
        public void SetLimitBreakGvgSkillView()
        {
            // Only this object is activated; the two value views keep what they already show.
            gameObject.SetActive(true);
        }
    }
}
