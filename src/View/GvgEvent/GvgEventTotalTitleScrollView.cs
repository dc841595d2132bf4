/*
 * Shows the overall title rewards in a scroll list made of the children already under parent.
 * SetData stores the list, SetScrollView fills each child from the entry at its sibling index and
 * hides the rest, and ResetPosition, which also runs on every enable, puts the content back at its
 * start. SetScrollView needs SetData to have been called first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Alice.Data.GvgEvent;
using Alice.View.Gvg;

namespace Alice.View.GvgEvent
{
    public class GvgEventTotalTitleScrollView : MonoBehaviour
    {
        [SerializeField]
        Transform parent;

        [SerializeField]
        GameObject listParts;

        List<GvgUltimateRankingRewardMstList> gvgEventTotalTitleList;

        void OnEnable()
        {
            ResetPosition();
        }

        public void SetData(List<GvgUltimateRankingRewardMstList> list)
        {
            gvgEventTotalTitleList = list;
        }

        public void SetScrollView()
        {
            foreach (Transform titleListTransform in parent)
            {
                int index = titleListTransform.GetSiblingIndex();
                // This is the same test as index <= Count - 1: with an empty list, Count - 1 is
                // -1, so every child is hidden. No rows are created, so entries beyond the child
                // count are not shown.
                if (gvgEventTotalTitleList.Count - 1 >= index)
                {
                    GvgEventTitleList elem = titleListTransform.GetComponent<GvgEventTitleList>();
                    elem.SetView(gvgEventTotalTitleList[index]);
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
            // Vertical velocity is zeroed before the move so leftover ScrollRect inertia does not
            // shift the content again; the new Vector3 also leaves z at 0.
            var speed = parent.GetComponentInParent<ScrollRect>().velocity;
            parent.GetComponentInParent<ScrollRect>().velocity = new Vector2(speed.x, 0f);
            parent.localPosition = new Vector3(parent.localPosition.x, 0f);
        }
    }
}
