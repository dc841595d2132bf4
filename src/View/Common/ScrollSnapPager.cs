/*
 * Draws a page-dot indicator and previous/next cursors for a ScrollSnapSelector along one axis,
 * and moves that selector's page index. UpdatePager rebuilds one dot per page from the prefab,
 * using each dot's first child as its highlight image. ChangePage runs at the end of each rebuild
 * and on every onValueChanged from the selector; it lights the dot for the current index and sets
 * cursor visibility. Start sets this up when the selector auto-starts; otherwise a caller must
 * invoke InitScrollSnapPager. Next and Prev clamp the selector's index and push a new target
 * position to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
    public class ScrollSnapPager : MonoBehaviour
    {
        /// <summary>
        /// 参照するスクロールスナップセレクター
        /// </summary>
        [SerializeField]
        private ScrollSnapSelector scrollSnapSelector;

        /// <summary>
        /// Chooses whether HIndex and HorizontalPages or VIndex and VerticalPages are read in every
        /// method below.
        /// </summary>
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        [SerializeField]
        private Axis axis;

        [SerializeField]
        private GameObject pagerDotPrefab;

        [SerializeField]
        private Transform pagerDotParent;

        [SerializeField]
        private GameObject prevCursor;

        [SerializeField]
        private GameObject nextCursor;

        /// <summary>
        /// 子オブジェクトのImageのリスト
        /// </summary>
        private List<GameObject> pagerDotSelectedImageList = new List<GameObject>();

        /// <summary>
        /// 現在光っているPointerImage
        /// </summary>
        private GameObject currentPagerDotSelectedImage;

        /// <summary>
        /// Page count cached by UpdatePager; ChangePage and UpdateCursor check indexes against it,
        /// so with 3 pages the valid indexes are 0 to 2.
        /// </summary>
        int page;

        private void Start()
        {
            // Start and InitScrollSnapPager branch on opposite values of isAutoStart, so the setup
            // and the listener happen in only one of them.
            if (this.scrollSnapSelector.isAutoStart)
            {
                this.UpdatePager();
                this.scrollSnapSelector.onValueChanged.AddListener((vec) =>
                {
                    this.ChangePage();
                });
            }
        }

        public void InitScrollSnapPager()
        {
            if (!this.scrollSnapSelector.isAutoStart)
            {
                this.UpdatePager();
                this.scrollSnapSelector.onValueChanged.AddListener((vec) =>
                {
                    this.ChangePage();
                });
            }
        }

        /// <summary>
        /// インデックスからページを計算
        /// </summary>
        public void UpdatePager()
        {
            pagerDotSelectedImageList.ForEach(x => 
            {
                // Each list entry is the highlight child of a dot, so its parent (the instantiated
                // dot itself) is what gets destroyed.
                Destroy(x.transform.parent.gameObject);
            });

            // Destroy does not remove entries from the list, so it is emptied here before new dots
            // are added.
            pagerDotSelectedImageList.Clear();

            page = 0;

            if (axis == Axis.Horizontal)
            {
                page = this.scrollSnapSelector.HorizontalPages;
            }
            else
            {
                page = this.scrollSnapSelector.VerticalPages;
            }

            if (this.pagerDotPrefab != null)
            {
                // ページャーのドットを生成
                for (int i = 0; i < page; i++)
                {
                    var pagerDotPrefabGo = Instantiate(this.pagerDotPrefab);
                    pagerDotPrefabGo.transform.SetParent(this.pagerDotParent, false);
                    // The prefab must have at least one child; that child is the highlight that
                    // ChangePage turns on and off.
                    pagerDotSelectedImageList.Add(pagerDotPrefabGo.transform.GetChild(0).gameObject);
                }

                // The current dot is set before ChangePage runs so that ChangePage has an object
                // to deactivate; the selector's index must be below the page count or the indexer
                // throws.
                if (pagerDotSelectedImageList.Count > 0)
                {
                    if (axis == Axis.Horizontal)
                    {
                        this.currentPagerDotSelectedImage = pagerDotSelectedImageList[scrollSnapSelector.HIndex];
                    }
                    else
                    {
                        this.currentPagerDotSelectedImage = pagerDotSelectedImageList[scrollSnapSelector.VIndex];
                    }
                }
            }

            this.ChangePage();
        }

        public void UpdateCursor(int index)
        {
            if (this.prevCursor == null || this.nextCursor == null)
            {
                return;
            }

            // Both cursors are hidden together when there is one page, since index 0 is then both
            // the first and the last page (page - 1 == 0).
            if (index == 0)
            {
                this.prevCursor.SetActive(false);
            }
            else
            {
                this.prevCursor.SetActive(true);
            }

            if (index == page - 1)
            {
                this.nextCursor.SetActive(false);
            }
            else
            {
                this.nextCursor.SetActive(true);
            }
        }

        /// <summary>
        /// ページを切り替え
        /// </summary>
        public void ChangePage()
        {
            int index = 0;

            if (axis == Axis.Horizontal)
            {
                index = this.scrollSnapSelector.HIndex;
            }
            else
            {
                index = this.scrollSnapSelector.VIndex;
            }

            // An index past the last page logs an error and leaves the dots and cursors unchanged;
            // with 0 pages even index 0 fails here.
            if (index > page - 1)
            {
                Debug.LogError("no such page object");
                return;
            }

            if (this.pagerDotPrefab != null)
            {
                // The old highlight is turned off before the new one is turned on, so only one dot
                // shows; if the index is unchanged, the same object goes off and then back on.
                this.currentPagerDotSelectedImage.SetActive(false);
                this.currentPagerDotSelectedImage = pagerDotSelectedImageList[index];
                this.pagerDotSelectedImageList[index].SetActive(true);
            }

            this.UpdateCursor(index);
        }

        public void Next()
        {
            if(axis == Axis.Horizontal)
            {
                // Pre-increment, then clamp: with 4 pages at index 3, ++ gives 4, which is reset
                // to 3.
                if(++this.scrollSnapSelector.HIndex >= this.scrollSnapSelector.HorizontalPages)
                {
                    this.scrollSnapSelector.HIndex = this.scrollSnapSelector.HorizontalPages - 1;
                }
            }
            else
            {
                if (++this.scrollSnapSelector.VIndex >= this.scrollSnapSelector.VerticalPages)
                {
                    this.scrollSnapSelector.VIndex = this.scrollSnapSelector.VerticalPages - 1;
                }
            }
            // The target is recomputed from the updated indexes, and both indexes are passed to
            // the selector's OnScrollSnapUpdateIndex.
            this.scrollSnapSelector.targetPosition = this.scrollSnapSelector.GetSnapPosition();
            this.scrollSnapSelector.OnScrollSnapUpdateIndex(this.scrollSnapSelector.HIndex, this.scrollSnapSelector.VIndex);
        }

        public void Prev()
        {
            if (axis == Axis.Horizontal)
            {
                // Pre-decrement, then clamp at 0, so pressing Prev on the first page leaves the
                // index at 0.
                if (--this.scrollSnapSelector.HIndex < 0)
                {
                    this.scrollSnapSelector.HIndex = 0;
                }
            }
            else
            {
                if (--this.scrollSnapSelector.VIndex < 0)
                {
                    this.scrollSnapSelector.VIndex = 0;
                }
            }
            this.scrollSnapSelector.targetPosition = this.scrollSnapSelector.GetSnapPosition();
            this.scrollSnapSelector.OnScrollSnapUpdateIndex(this.scrollSnapSelector.HIndex, this.scrollSnapSelector.VIndex);
        }


        /// <summary>
        /// ページャーのY座標を設定
        /// </summary>
        /// <param name="y"></param>
        public void SetSnapPagerYPosition(float y)
        {
            // x is kept and y is replaced; z becomes 0, because the two-argument Vector3
            // constructor sets z to 0.
            var nowPos = this.pagerDotParent.GetComponent<RectTransform>().localPosition;
            
            this.pagerDotParent.GetComponent<RectTransform>().localPosition = new Vector3(nowPos.x, y);
        }
    }

}
