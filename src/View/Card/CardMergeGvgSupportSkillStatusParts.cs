/*
 * Holds inspector-assigned references to the merge view and limit-break view for the colosseum
 * support skill. It declares no methods of its own.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class CardMergeGvgSupportSkillStatusParts : MonoBehaviour
    {
        //　コロシアム補助スキル
        [SerializeField] [Header("---コロシアム補助スキル > 合成--")] private CardMergeGvgSupportSkillView cardMergeGvgSupportSkillView;
        [SerializeField] [Header("---コロシアム補助スキル > 限界突破--")] private LimitBreakGvgSupportSkillView limitBreakGvgSupportSkillView;

    }
}
