/*
 * Holds the inspector-assigned pieces of the colosseum skill merge status: the current level and
 * max level views, their after-merge counterparts, and an experience gauge.
 * CardMergeGvgSkillStatusParts calls its argument-free setter for view type 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class CardMergeGvgSkillView : MonoBehaviour
    {
        //　=== コロシアムスキル /キラキラ ===
        //　レベル値View
        [SerializeField] [Header("---コロシアムスキル > 合成 > ステータス---")] private GvgSkillLevelValue gvgSkillLevelValue;

        //　最大レベル値View
        [SerializeField] private GvgSkillMaxLevelValue gvgSkillMaxLevelValue;


        //　=== 合成後 ===
        //　レベル値View
        [SerializeField] private AfterGvgSkillLevelValue afterGvgSkillLevelValue;

        //　最大レベル値View
        [SerializeField] private AfterGvgSkillMaxLevelValue afterGvgSkillMaxLevelValue;

        [SerializeField] private ExpPercentageGauge questSkillExpGauge;

        public void SetCardMergeGvgSkillView(
        )
        {
        }
    }
}
