/*
 * SetEffectQuestRootLine creates the line effect once, inactive, under this object. AnimationStart
 * moves it under the given segment's anchor and turns it on, and AnimationEnd turns it off. Both
 * do nothing before the effect exists.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Route line effect between chapter buttons: one effect instance moved to the segment being
    /// opened.
    /// </summary>
    public class QuestEffectLineAreaView : MonoBehaviour
    {
        /// <summary>
        /// Anchor of each route segment, in line order.
        /// </summary>
        [SerializeField]
        private Transform[] linePoints;

        private GameObject effectQuestRootLine;

        public void SetEffectQuestRootLine(GameObject effectQuestRootLinePrefab)
        {
            // Only the first non-null prefab is used; later calls keep the existing instance.
            if (effectQuestRootLine != null || effectQuestRootLinePrefab == null)
            {
                return;
            }
            effectQuestRootLine = Instantiate(effectQuestRootLinePrefab);
            effectQuestRootLine.transform.SetParent(transform, false);
            effectQuestRootLine.SetActive(false);
        }

        public void AnimationStart(int lineNum)
        {
            if (effectQuestRootLine == null)
            {
                return;
            }
            // An out-of-range index or a null anchor still shows the effect, under its last
            // parent. For example, with 3 anchors, lineNum 3 shows it at the previous segment.
            if (linePoints != null && lineNum >= 0 && lineNum < linePoints.Length && linePoints[lineNum] != null)
            {
                effectQuestRootLine.transform.SetParent(linePoints[lineNum], false);
            }
            effectQuestRootLine.SetActive(true);
        }

        public void AnimationEnd()
        {
            if (effectQuestRootLine != null)
            {
                effectQuestRootLine.SetActive(false);
            }
        }
    }
}
