/*
 * Groups the inspector-assigned views for the colosseum support skill during a merge. These are
 * the current level, the max level, their after-merge versions and an experience gauge. It
 * declares fields only and no methods.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class CardMergeGvgSupportSkillView : MonoBehaviour
    {
        //　=== コロシアム補助スキル /キラキラ ===
        //　レベル値View
        [Header("---コロシアム補助スキル > 合成 > ステータス---")] [SerializeField] private GvgSupportSkillLevelValue gvgSupportSkillLevelValue;

        //　最大レベル値View
        [SerializeField] private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;

        //　=== 合成後 ===
        //　レベル値View
        [SerializeField] private AfterGvgSupportSkillLevelValue afterGvgSupportSkillLevelValue;

        //　最大レベル値View
        [SerializeField] private AfterGvgSupportSkillMaxLevelValue afterGvgSupportSkillMaxLevelValue;

        [SerializeField] private ExpPercentageGauge gvgSupportSkillExpGauge;

    }
}
