/*
 * Shows a row of pager dots for an InfiniteScrollSnapSelector and moves that selector one page at
 * a time. UpdatePager builds one dot per page on the chosen axis. ChangePage listens to the
 * selector's onValueChanged, reads its index, wraps it onto a page number and moves the highlight
 * to that dot. Next and Prev change the selector's index, set its target position and start its
 * lerp. The listener is added in Start when the selector auto-starts and through
 * InitScrollSnapPager otherwise. OnDisable hands the shown page back to the selector as SavedIndex
 * so it can be restored on the next enable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Gallanex.View.Common
{
    public class InfiniteScrollSnapPager : MonoBehaviour
    {
        /// <summary>
        /// Supplies the indices and page counts the dots follow; its OnEnable coroutine also calls
        /// UpdatePager on this pager.
        /// </summary>
        [SerializeField] private InfiniteScrollSnapSelector infiniteScrollSnapSelector;
        /// <summary>
        /// Selects whether the pager follows HIndex and HorizontalPages or VIndex and
        /// VerticalPages.
        /// </summary>
        [SerializeField] private Axis                       axis;
        /// <summary>
        /// Each instance's first child is used as its selected image, so the prefab needs at least
        /// one child.
        /// </summary>
        [SerializeField] private GameObject                 pagerDotPrefab;
        [SerializeField] private Transform                  pagerDotParent;
        [SerializeField] private GameObject                 prevCursor;
        [SerializeField] private GameObject                 nextCursor;

        public enum Axis
        {
            Horizontal,
            Vertical
        }

        public GameObject PagerDotParent
        {
            get { return pagerDotParent.gameObject; }
        }

        /// <summary>
        /// Holds the selected-image child of each dot in page order; UpdatePager destroys each
        /// one's parent, the dot itself, before rebuilding.
        /// </summary>
        List<GameObject> pagerDotSelectedImageList = new List<GameObject>();

        /// <summary>
        /// The one highlighted image; ChangePage hides it before showing the new one.
        /// </summary>
        GameObject currentPagerDotSelectedImage;

        /// <summary>
        /// Page count from the last UpdatePager; ChangePage uses it as the upper bound for an index
        /// that needs no wrapping.
        /// </summary>
        int page;
        /// <summary>
        /// Page last shown after wrapping; OnDisable saves it.
        /// </summary>
        int index;

        void Start()
        {
            // Start and InitScrollSnapPager test isAutoStart in opposite ways, so only one of them
            // adds the listener.
            if (infiniteScrollSnapSelector.isAutoStart)
            {
                UpdatePager();
                
                infiniteScrollSnapSelector.onValueChanged.AddListener((Vector2 vec) =>
                {
                    ChangePage();
                });
            }
        }

        // Startで操作できない時用
        public void InitScrollSnapPager()
        {
            // Each call with isAutoStart off adds another listener.
            if (!infiniteScrollSnapSelector.isAutoStart)
            {
                UpdatePager();

                infiniteScrollSnapSelector.onValueChanged.AddListener((Vector2 vec) =>
                {
                    ChangePage();
                });
            }
        }
        
        
        void OnDisable()
        {
            // The SavedIndex setter clamps this to 0..HorizontalPages-1, and a stored value above
            // 0 makes the selector replay Next steps on its next enable.
            infiniteScrollSnapSelector.SavedIndex = index;
        }

        public void UpdatePager()
        {
            // Destroys the whole dot, which is the parent of each stored image, so no stale dots
            // remain.
            pagerDotSelectedImageList.ForEach((x) => { Destroy(x.transform.parent.gameObject); });
            pagerDotSelectedImageList.Clear();

            // The page count comes from the selector, so UpdatePager must run again whenever that
            // count changes.
            page = 0;
            if (axis == Axis.Horizontal) {
                page = infiniteScrollSnapSelector.HorizontalPages;
            } else{
                page = infiniteScrollSnapSelector.VerticalPages;
            }


            if (pagerDotPrefab != null)
            {
                for (var i = 0; i < page; i++)
                {
                    GameObject prefab = Instantiate(pagerDotPrefab);
                    prefab.transform.SetParent(pagerDotParent, false);
                    
                    pagerDotSelectedImageList.Add(prefab.transform.GetChild(0).gameObject);
                }
                
                // Marks the dot at the selector's current index before ChangePage; that index must
                // lie within 0..page-1, or the list indexer throws.
                if (axis == Axis.Horizontal) {
                    currentPagerDotSelectedImage = pagerDotSelectedImageList[infiniteScrollSnapSelector.HIndex];
                }
                else{
                    currentPagerDotSelectedImage = pagerDotSelectedImageList[infiniteScrollSnapSelector.VIndex];
                }
            }
            
            // Runs even without a prefab, so index and cursors are still updated.
            ChangePage();
        }

        void UpdateCursor(int index)
        {
            // Both cursors must be assigned; with either missing, neither is touched.
            if (prevCursor == null || nextCursor == null)
                return;
            
            prevCursor.SetActive(true);

            nextCursor.SetActive(true);
        }

        void ChangePage()
        {
            // Reads the clamped index first; the horizontal branch below replaces it with a value
            // derived from HIndexBeforeNormalize.
            if (axis == Axis.Horizontal) {
                index = infiniteScrollSnapSelector.HIndex;
            } else{
                index = infiniteScrollSnapSelector.VIndex;
            }
            
            // Wraps the unbounded horizontal index onto a page. With 3 pages, 4 gives 4 % 3 = 1
            // and -1 gives (3 - 1) % 3 = 2. This only applies to the horizontal axis.
            if (axis == Axis.Vertical)
            {
                // The vertical index is used as read.
            }
            else if (infiniteScrollSnapSelector.HIndexBeforeNormalize > page - 1)
            {
                // Uses HorizontalPages directly while the test uses the cached page; the two agree
                // after UpdatePager. For example, 7 with 3 pages gives 1.
                index = Math.Abs(infiniteScrollSnapSelector.HIndexBeforeNormalize) % infiniteScrollSnapSelector.HorizontalPages;
            }
            else if (infiniteScrollSnapSelector.HIndexBeforeNormalize < 0)
            {
                index = (infiniteScrollSnapSelector.HorizontalPages - (Math.Abs(infiniteScrollSnapSelector.HIndexBeforeNormalize) % infiniteScrollSnapSelector.HorizontalPages)) % infiniteScrollSnapSelector.HorizontalPages;
            }
            else
            {
                index = infiniteScrollSnapSelector.HIndexBeforeNormalize;
            }
            
            // Hides the previous highlight before showing the new one, so only one dot is lit at a
            // time.
            if (pagerDotPrefab != null)
            {
                currentPagerDotSelectedImage.SetActive(false);
                currentPagerDotSelectedImage = pagerDotSelectedImageList[index];
                pagerDotSelectedImageList[index].SetActive(true);
            }

            Debug.LogWarning("index " + index + "   HIndexBeforeNormalize " + infiniteScrollSnapSelector.HIndexBeforeNormalize);
            
            UpdateCursor(index);
        }

        public void SetSnapPagerYPosition(float y)
        {
            // The two-argument Vector3 constructor sets local z to 0 while keeping x.
            var pos = pagerDotParent.GetComponent<RectTransform>().localPosition;
            pagerDotParent.GetComponent<RectTransform>().localPosition = new Vector3(pos.x,y);
        }

        /// <summary>
        /// 次に行きたいページがある時に使う
        /// </summary>
        public void Next()
        {
            // Horizontal steps the unbounded HIndexBeforeNormalize, so paging never stops at the
            // last page. Vertical clamps VIndex instead: with 3 pages, a VIndex of 2 stays 2.
            if (axis == Axis.Horizontal) {
                infiniteScrollSnapSelector.ToNextInfiniteScrollSnapItem();
            } else{
                if (++infiniteScrollSnapSelector.VIndex >= infiniteScrollSnapSelector.VerticalPages)
                {
                    infiniteScrollSnapSelector.VIndex = infiniteScrollSnapSelector.VerticalPages - 1;
                }
            }

            // The target must be computed after the index changes; OnScrollSnapUpdateIndex only
            // starts the lerp toward it.
            infiniteScrollSnapSelector.targetPosition =
                infiniteScrollSnapSelector.GetSnapPosition();
            infiniteScrollSnapSelector.OnScrollSnapUpdateIndex(
                infiniteScrollSnapSelector.HIndex,
                infiniteScrollSnapSelector.VIndex);
        }

        /// <summary>
        /// 前に行きたいページ
        /// </summary>
        public void Prev()
        {
            if (axis == Axis.Horizontal) {
                infiniteScrollSnapSelector.ToPreviousInfiniteScrollSnapItem();
            } else{
                // Vertical paging stops at page 0 instead of wrapping.
                if (--infiniteScrollSnapSelector.VIndex < 0)
                {
                    infiniteScrollSnapSelector.VIndex = 0;
                }
            }

            infiniteScrollSnapSelector.targetPosition =
                infiniteScrollSnapSelector.GetSnapPosition();
            infiniteScrollSnapSelector.OnScrollSnapUpdateIndex(
                infiniteScrollSnapSelector.HIndex,
                infiniteScrollSnapSelector.VIndex);
        }
    }
}
