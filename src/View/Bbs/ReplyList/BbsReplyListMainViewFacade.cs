/*
 * Shows one page of a thread's posts in an EnhancedScroller and acts as the scroller's delegate.
 * Setup stores the post number range, clears the scroller and the height cache, and schedules a
 * reload. LateUpdate runs that reload on a later frame and then performs any queued jump.
 * GetCellView counts post numbers down from maxNumber, shows the thread itself in the top cell of
 * page 1, and caches each cell's measured text height. GetCellViewSize returns those cached
 * heights on later layouts.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.View.Bbs.Common;
using EnhancedUI;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Bbs.ReplyList
{
    public class BbsReplyListMainViewFacade : MonoBehaviour, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
    {
        [SerializeField] private BbsOneThreadCommentViewList bbsOneThreadCommentViewList;
        [SerializeField] private EnhancedUI.EnhancedScroller.EnhancedScrollerCellView replyListItemPrefab;
        [SerializeField] private EnhancedUI.EnhancedScroller.EnhancedScroller scroller;
        [SerializeField] private GameObject pageUpButton;
        [SerializeField] private GameObject pageDownButton;
        [SerializeField] private Text threadTitleText;
        [SerializeField] private Text pageNumberText;
        [SerializeField] private BbsPagingButton[] prevPageButtons;
        [SerializeField] private BbsPagingButton[] nextPageButtons;
        [SerializeField] private GameObject bbsThreadOpenButton;
        [SerializeField] private GameObject bbSThreadCloseButton;
        [SerializeField] private GameObject bbsOneThreadScrolView;
        [SerializeField] private GameObject bbsCommentListPagerParts;
        [SerializeField] private GameObject postingButtonParts;
 
        private int bbsThreadDataId;

        private int minNumber;
        
        private int maxNumber;

        /// <summary>
        /// Set by SetPageText. GetCellView reads it to decide whether the top cell shows the
        /// thread.
        /// </summary>
        private int currentPge;

        /// <summary>
        /// Pending jump target used after the delayed reload; 0 means no jump, so a jump to index 0
        /// is never queued.
        /// </summary>
        private int jumpDataIndex;

        /// <summary>
        /// -1 means idle. Setup sets it to 1, the first LateUpdate lowers it to 0, and the second
        /// runs the reload and returns it to -1.
        /// </summary>
        private int reloadScrollerFrameCountLeft = -1;

        /// <summary>
        /// Measured cell heights, keyed by data index and filled in by GetCellView.
        /// </summary>
        private Dictionary<int, float> heightDictionary = new Dictionary<int, float>();

        void Start()
        {
            OnSetBbsThreadButton(false);
        }

        void LateUpdate()
        {
            if (reloadScrollerFrameCountLeft == -1)
            {
                return;
            }
            if (reloadScrollerFrameCountLeft < 1)
            {
                // NOTE: Hack for preventing Scroller view break-down
                var scrollerRectTransform = scroller.GetComponent<RectTransform>();
                var sizeDelta = scrollerRectTransform.sizeDelta;
                // Makes the viewport as tall as possible for the first reload, so GetCellView
                // creates and measures cells. The second reload, at the real size, then lays out
                // with those cached heights.
                scrollerRectTransform.sizeDelta = new Vector2(sizeDelta.x, float.MaxValue);
                scroller.ReloadData();
                scrollerRectTransform.sizeDelta = sizeDelta;
                scroller.ReloadData();
                // The jump waits until after the reloads so it targets the laid-out data.
                if (jumpDataIndex > 0)
                {
                    scroller.JumpToDataIndex(jumpDataIndex);
                    jumpDataIndex = 0;
                }
                
            }
            reloadScrollerFrameCountLeft--;
        }

        /// <summary>
        /// For example, current 1 and max 3 hides the previous buttons, shows the next buttons and
        /// writes "1 / 3". Hidden buttons are also made non-interactable.
        /// </summary>
        public void SetPageText(int current, int max)
        {
            currentPge = current;
            var showPrevButtons = current > 1;
            prevPageButtons.ForEach(button =>
            {
                button.GetComponent<Button>().interactable = showPrevButtons;
                button.gameObject.SetActive(showPrevButtons);
            });
            
            var showNextButtons = current < max;
            nextPageButtons.ForEach(button =>
            {
                button.GetComponent<Button>().interactable = showNextButtons;
                button.gameObject.SetActive(showNextButtons);
            });
            pageNumberText.text = string.Format("{0} / {1}", current, max);
        }

        public void Setup(int bbsThreadDataId, int min, int max)
        {
            // Clears old cells and heights first so that no measurements from a previous thread
            // are reused.
            scroller.ClearAll();
            heightDictionary.Clear();
            minNumber = min;
            maxNumber = max;
            this.bbsThreadDataId = bbsThreadDataId;
            SetupTitleAndCategory(bbsThreadDataId);
            bbsOneThreadCommentViewList.Setup(bbsThreadDataId);
            // The reload is deferred to LateUpdate, and the delegate is assigned only after the
            // range and thread id are set.
            reloadScrollerFrameCountLeft = 1;
            scroller.Delegate = this;
        }

        public void SetTitle(string name)
        {
            threadTitleText.text = name;
        }

        public BbsReplyListItemView GetBbsReplyListItemViewById(int id)
        {
            // Only active cells that the scroller has currently created are searched, and the
            // result is null when none has the id.
            return scroller.GetComponentsInChildren<BbsReplyListItemView>().FirstOrDefault(v => v != null && v.Id == id);
        }

        public void SetupTitleAndCategory(int bbsThreadDataId)
        {
            // Looks the thread up by its data id and shows only its Title.
            var bbsThreadModel = Aries.Common.AriesSingleton<Model.Bbs.BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
            threadTitleText.text = bbsThreadModel.Title;
        }

        public void SetThreadSummaryReportButtonActive(bool isActive)
        {
            bbsOneThreadCommentViewList.SetThreadReportButtonActive(isActive);
        }

        public void SetJumpDataIndex(int jumpDataIndex, bool jumpNow)
        {
            if (jumpNow)
            {
                // An immediate jump also clears any queued index, so LateUpdate will not jump
                // again.
                scroller.JumpToDataIndex(jumpDataIndex);
                this.jumpDataIndex = 0;
            }
            else
            {
                this.jumpDataIndex = jumpDataIndex;
            }
        }

        public void OnSetBbsThreadButton(bool isBbsThreadOpen)
        {
            // The scroll view is set twice, and the later call decides: it ends active only while
            // the thread is open. Start passes false, which shows the open button and the bottom
            // parts.
            bbsThreadOpenButton.SetActive(!isBbsThreadOpen);
            bbsOneThreadScrolView.SetActive(!isBbsThreadOpen);

            bbSThreadCloseButton.SetActive(isBbsThreadOpen);
            bbsOneThreadScrolView.SetActive(isBbsThreadOpen);
            SetBottomButtonActive(!isBbsThreadOpen);
        }

        public void SetBottomButtonActive(bool isActive)
        {
            bbsCommentListPagerParts.SetActive(isActive);
            postingButtonParts.SetActive(isActive);
        }
        
        #region EnhancedScrollerDelegate Imprements
        
        public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
        {
            // The range is inclusive, so min 21 and max 40 give 20 cells.
            return maxNumber - minNumber + 1;
        }

        public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
        {
            float height = 0;
            heightDictionary.TryGetValue(dataIndex, out height);
            // A missing or zero cached height falls back to 300 until the cell has been measured.
            return height == 0 ? 300f : height;
        }

        public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Counts down from the top: with maxNumber 40, cell 0 is post 40 and cell 1 is post
            // 39.
            var number = maxNumber - cellIndex;
            var cell = scroller.GetCellView(replyListItemPrefab) as BbsReplyListItemView;
            if (currentPge == 1 && number == maxNumber)
            {
                var threadModel = Aries.Common.AriesSingleton<Model.Bbs.BbsThreadRepository>.Instance.GetByBbsThreadDataId(bbsThreadDataId);
                cell.Setup(threadModel);
            }
            else
            {
                var data = Aries.Common.AriesSingleton<Model.Bbs.BbsReplyRepository>.Instance.FindByNumber(bbsThreadDataId, number);
                cell.Setup(data, false);
            }
            
            // Forces a layout pass so the text rect's height reflects the content just set before
            // it is read.
            Canvas.ForceUpdateCanvases ();
            heightDictionary[dataIndex] = cell.GetTextRectRansform().sizeDelta.y;
            return cell;
        }

        #endregion EnhancedScrollerDelegate Imprements
    }
}
