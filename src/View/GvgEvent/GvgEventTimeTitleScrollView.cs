/*
 * Shows the per-time title rewards in a scroll list made of the children already under parent.
 * SetData stores the list, SetScrollView maps each child to the entry at its sibling index, and
 * ResetPosition, which also runs on every enable, returns the content to its start. SetData must
 * be called before SetScrollView.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Alice.Data.GvgEvent;
using Alice.View.Gvg;

namespace Alice.View.GvgEvent
{
    public class GvgEventTimeTitleScrollView : MonoBehaviour
    {
        [SerializeField]
        Transform parent;

        [SerializeField]
        GameObject listParts;

        List<GvgUltimateRankingRewardMstList> gvgEventTimeTitleList;

        void OnEnable()
        {
            // Runs each time the object is activated, which includes GvgEventTitleView switching
            // to the Time type.
            ResetPosition();
        }

        public void SetData(List<GvgUltimateRankingRewardMstList> list)
        {
            gvgEventTimeTitleList = list;
        }

        public void SetScrollView()
        {
            foreach (Transform titleListTransform in parent)
            {
                int index = titleListTransform.GetSiblingIndex();
                // Children beyond the list count are hidden: with five children and three entries,
                // children 0 to 2 are filled and 3 and 4 are hidden. No rows are created here, so
                // entries beyond the child count are not shown.
                if (index <= gvgEventTimeTitleList.Count - 1)
                {
                    GvgEventTitleList elem = titleListTransform.GetComponent<GvgEventTitleList>();
                    elem.SetView(gvgEventTimeTitleList[index]);
                    titleListTransform.gameObject.SetActive(true);
                }
                else
                {
                    titleListTransform.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// スクロール位置のリセット
        /// velocityの上下方向の成分をゼロにリセットしてから位置をリセット
        /// </summary>
        public void ResetPosition()
        {
            // Vertical velocity is cleared first so ScrollRect inertia does not move the content
            // again after it is placed; the horizontal part is kept, and the new Vector3 also sets
            // z to 0.
            var speed = parent.GetComponentInParent<ScrollRect>().velocity;
            parent.GetComponentInParent<ScrollRect>().velocity = new Vector2(speed.x, 0f);
            parent.localPosition = new Vector3(parent.localPosition.x, 0f);
        }
    }
}
