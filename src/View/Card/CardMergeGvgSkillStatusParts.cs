/*
 * Routes a numeric view type to one of two inspector-assigned colosseum skill sub-views. A value
 * of 0 drives the merge view, 1 drives the limit-break view, and any other value is ignored.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class CardMergeGvgSkillStatusParts : MonoBehaviour
    {
        //　コロシアムスキル
        [SerializeField] [Header("---コロシアムスキル > 合成--")] private CardMergeGvgSkillView cardMergeGvgSkillView;
        /// <summary>
        /// Target for view type 1. It is kept next to the merge view so that one panel owns both
        /// modes.
        /// </summary>
        [Header("---コロシアムスキル > 限界突破--")] [SerializeField] private LimitBreakGvgSkillView limitBreakGvgSkillView;

        public void SetCardMergeGvgSupportSkillStatusView(
            int viewTypeNum
        )
        {
            switch (viewTypeNum)
            {
                case 0:
                    //　合成
                    cardMergeGvgSkillView.SetCardMergeGvgSkillView();
                    break;
                case 1:
                    //　限界突破
                    limitBreakGvgSkillView.SetLimitBreakGvgSkillView();
                    break;
                default:
                    break;
            }
        }
    }
}
