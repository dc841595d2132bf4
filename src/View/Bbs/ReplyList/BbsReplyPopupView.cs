/*
 * Shows a reply conversation in an EnhancedScroller, acting as its delegate. Setup stores the
 * thread id and owner number. LoadData requests the conversation's post numbers from BbsApi, and
 * the callback stores them and goes to the first page. Paging always reloads the range 1 to the
 * number count. Heights live in heightList by data index: they are reset to 300, then replaced by
 * what GetCellView measures. LateUpdate repeats the reload on a later frame.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Net.Http.Bbs;
using Alice.View.Bbs.Common;
using EnhancedUI;
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.Bbs;

namespace Alice.View.Bbs.ReplyList
{
    public class BbsReplyPopupView : MonoBehaviour, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
    {
        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private EnhancedUI.EnhancedScroller.EnhancedScroller scroller;
        [SerializeField] private EnhancedUI.EnhancedScroller.EnhancedScrollerCellView replyListItemPrefab;
        [SerializeField] private GameObject resViewBackButton;
        private int bbsThreadDataId;
        [SerializeField]
        private int ownerNumber;
        private int minNumber;
        private int maxNumber;
        private int currentPage;
        /// <summary>
        /// Null until the first LoadData callback; GetLastNumber treats null as 0 numbers.
        /// </summary>
        private List<int> numberList;
        /// <summary>
        /// -1 means idle. Reload sets it to 1, so the extra reload runs on the second LateUpdate
        /// after that.
        /// </summary>
        private int reloadScrollerFrameCountLeft = -1;
        /// <summary>
        /// Starts at MAX_COUNT entries and grows in Reload to fit the cell count.
        /// </summary>
        private float[] heightList = new float[MAX_COUNT];

        private const int MAX_COUNT = 200;

        public void LoadData()
        {
            scroller.Delegate = this;

            BbsApi.ConversationList(bbsThreadDataId, ownerNumber, minNumber, 3, numberList =>
            {
                // Copies the returned sequence into a list, which GetCellView indexes by position.
                this.numberList = numberList.ToList();
                OnPaging(PagingType.FirstPage);
            });
        }

        void LateUpdate()
        {
            if (reloadScrollerFrameCountLeft == -1)
            {
                return;
            }

            if (reloadScrollerFrameCountLeft < 1)
            {
                // Heights go back to 300 first. The first ReloadData then measures the created
                // cells, and the second lays out with those heights.
                ResetHeight();
                scroller.ReloadData();
                scroller.ReloadData();
            }

            reloadScrollerFrameCountLeft--;
        }

        public BbsReplyListItemView GetBbsReplyListItemViewById(int id)
        {
            // Searches only active cells the scroller has currently created, and returns null when
            // none matches.
            return scroller.GetComponentsInChildren<BbsReplyListItemView>().FirstOrDefault(v => v != null && v.Id == id);
        }

        public void Setup(int bbsThreadDataId, int ownerNumber)
        {
            this.bbsThreadDataId = bbsThreadDataId;
            this.ownerNumber = ownerNumber;
            currentPage = 1;
        }

        public void SetBackButton(bool isActive)
        {
            resViewBackButton.SetActive(isActive);
        }

        private void ResetHeight()
        {
            // Fills the whole array, including any slots beyond the current cell count.
            for (int i = 0; i < heightList.Count(); i++)
            {
                heightList[i] = 300f;
            }
        }

        public void UpdateCurrentPage()
        {
            int min;
            int max;
            // The range is computed before the request, from the numberList held at that time, and
            // the callback reloads with it.
            GetNumberMinMax(currentPage, out min, out max);
            BbsApi.ConversationList(bbsThreadDataId, ownerNumber, minNumber - 1, 1, numberList =>
            {
                Reload(min, max);
            });
        }

        public void Reload(int min, int max)
        {
            // Grows the array to fit the range but never shrinks it: min 1 and max 250 make 250
            // slots.
            if (max - min + 1 > heightList.Length)
            {
                heightList = new float[max - min + 1];
            }
            ResetHeight();
            minNumber = min;
            maxNumber = max;
            scroller.ReloadData();
            // Reloads now and schedules a second pass in LateUpdate.
            reloadScrollerFrameCountLeft = 1;
        }

        public int GetLastPage()
        {
            // 20 numbers per page, using integer division: 0 or 20 numbers give page 1, and 21
            // gives page 2.
            return (GetLastNumber() - 1) / 20 + 1;
        }

        public int GetLastNumber()
        {
            return numberList == null ? 0 : numberList.Count();
        }

        public void GetNumberMinMax(int page, out int min, out int max)
        {
            // The page argument does not change the result, which is always 1 to the number count.
            var lastNumber = GetLastNumber();
            max = lastNumber;
            min = 1;
        }

        public void OnPaging(PagingType type)
        {
            switch (type)
            {
                case PagingType.FirstPage:
                    currentPage = 1;
                    break;
                case PagingType.PreviousPage:
                    // Clamped to the range 1 to GetLastPage, so paging past either end stays on
                    // the end page.
                    currentPage = Mathf.Max(1, currentPage - 1);
                    break;
                case PagingType.NextPage:
                    currentPage = Mathf.Min(GetLastPage(), currentPage + 1);
                    break;
                case PagingType.LastPage:
                    currentPage = GetLastPage();
                    break;
            }

            int min;
            int max;
            GetNumberMinMax(currentPage, out min, out max);
            Reload(min, max);
        }

        public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
        {
            // With min 1 and max equal to the count, this gives the number of entries in the list.
            return maxNumber == 0 ? 0 : maxNumber - minNumber + 1;
        }

        public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
        {
            return heightList[dataIndex];
        }

        public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Reads numberList from its end: with maxNumber 5, cell 0 uses numberList[4] and cell
            // 4 uses numberList[0]. This relies on minNumber being 1.
            var number = maxNumber - cellIndex - 1;
            var data = Aries.Common.AriesSingleton<Model.Bbs.BbsReplyRepository>.Instance.FindByNumber(bbsThreadDataId, numberList[number]);
            var cell = scroller.GetCellView(replyListItemPrefab) as BbsReplyListItemView;
            cell.Setup(data, true);
            float height = cell.GetTextRectRansform().sizeDelta.y;
            // Caches the measured height so the next layout pass sizes this cell to fit.
            heightList[dataIndex] = height;
            return cell;
        }
    }
}
