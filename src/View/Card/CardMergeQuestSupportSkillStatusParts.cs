/*
 * Selects the quest support skill sub-view by a numeric view type, in the same way as the
 * colosseum status parts. A value of 1 drives the limit-break view, while 0 and any other value
 * change nothing. Both Header attributes apply to the single field below.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class CardMergeQuestSupportSkillStatusParts : MonoBehaviour
    {
        //　モノガタリ補助スキル
        [Header("---モノガタリ補助スキル > 合成--")]
        [Header("---モノガタリ補助スキル > 限界突破--")]
        [SerializeField] private LimitBreakQuestSupportSkillView limitBreakQuestSupportSkillView;

        /// <summary>
        /// The method name matches the colosseum status parts, even though this panel is for the
        /// quest support skill.
        /// </summary>
        public void SetCardMergeGvgSupportSkillStatusView(
            int viewTypeNum
        )
        {
            switch (viewTypeNum)
            {
                case 0:
                    //　合成
                    break;
                case 1:
                    //　限界突破
                    limitBreakQuestSupportSkillView.SetLimitBreakQuestSupportSkillView();
                    break;
                default:
                    break;
            }
        }
    }
}
