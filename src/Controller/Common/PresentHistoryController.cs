/*
 * Shows presents the player has already received, twenty per page. Initialize keeps only entries
 * that pass IsHistoryValid, along with the card and item master lists. Start sets page 1 and
 * builds that page, and each arrow click moves the page index and rebuilds the list. Every rebuild
 * sorts all entries newest-received first and slices the current page out of that order. The entry
 * list this reads is set only by Initialize.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Alice.Controller.Common;
using Alice.Model.PresentBox;
using Alice.Controller.Card;
using Alice.Model.Item;
using Alice.Model.Card;
using Alice.Config;
using Alice.View.Card;
using Alice.View.PresentBox;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Util;

namespace Alice.Controller.Common
{
    public class PresentHistoryController :
        BaseController,
        IEventSystemHandler,
        Alice.EventHandler.PresentBox.IPresentHistoryEventHandler
    {
        /// <summary>
        /// Page size, shared by the slicing in GetSubList and by the pager refresh.
        /// </summary>
        private const int scrollItemMaxNumberPerPage = 20;

        [SerializeField]
        private PresentHistoryMainView presentHistoryMainView;

        private IEnumerable<PresentBoxDataModel> currentPagePresentHistoryDataList;
        /// <summary>
        /// Where is deferred, so the IsHistoryValid filter runs again each time this sequence is
        /// counted or sorted.
        /// </summary>
        private IEnumerable<PresentBoxDataModel> allPagesHistoryPresentBoxDataList;

        private IEnumerable<CardMstModel> cardMstModelList;
        private IEnumerable<ItemMstModel> itemMstModelList;
        /// <summary>
        /// One-based page number; GetSubList subtracts one before multiplying by the page size.
        /// </summary>
        private int currentPageIndex;

        public class InitialData : BaseInitialData
        {
            public IEnumerable<PresentBoxDataModel> historyPresentBoxDataList;
            public IEnumerable<CardMstModel> cardMstModelList;
            public IEnumerable<ItemMstModel> itemMstModelList;
        }

        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            // A null argument, or any other BaseInitialData subtype, leaves every field unset.
            if (initialData == null) { return; }
            allPagesHistoryPresentBoxDataList = initialData.historyPresentBoxDataList.Where(item => item.IsHistoryValid());
            cardMstModelList = initialData.cardMstModelList;
            itemMstModelList = initialData.itemMstModelList;
        }

        private void Start()
        {
            currentPageIndex = 1;
            SetPresentHistoryScrollView();
        }

        private IEnumerable<PresentBoxDataModel> GetSubList(List<PresentBoxDataModel> sorted)
        {
            // Example: with 45 entries, page 2 gives start 20 and count min(20, 25) = 20, and page
            // 3 gives start 40 and count min(20, 5) = 5.
            var start = (currentPageIndex - 1) * scrollItemMaxNumberPerPage;
            return sorted.GetRange(start, Mathf.Min(scrollItemMaxNumberPerPage, sorted.Count - start));
        }

        private void SetPresentHistoryScrollView()
        {
            var isListEmpty = CollectionUtil.IsNullOrEmpty(allPagesHistoryPresentBoxDataList);

            // Init and the pager refresh run before the empty check, so an empty history still
            // gets its empty state and pager drawn.
            presentHistoryMainView.PresentHistoryListView.Init(isListEmpty);
            presentHistoryMainView.PresentBoxPagerView.Refresh(currentPageIndex, scrollItemMaxNumberPerPage, allPagesHistoryPresentBoxDataList.Count());

            if (isListEmpty)
            {
                return;
            }
            // The sort is redone on every rebuild so that each page slice follows the same
            // newest-received-first order.
            var sortedList = allPagesHistoryPresentBoxDataList.OrderByDescending(x => x.presentBoxDataRecord.receivedTime).ToList();
            currentPagePresentHistoryDataList = GetSubList(sortedList);
            foreach (var item in currentPagePresentHistoryDataList)
            {
                presentHistoryMainView.PresentHistoryListView.SetUI(item, cardMstModelList, itemMstModelList);
            }
            presentHistoryMainView.PresentHistoryListView.Show();
        }

        public void OnPresentHistoryArrowClick(bool isLeftArrow)
        {
            var pageMaxCount = allPagesHistoryPresentBoxDataList.Count();
            if (isLeftArrow)
            {
                currentPageIndex = Mathf.Clamp(currentPageIndex -= 1, 0, pageMaxCount);
            }
            else
            {
                currentPageIndex = Mathf.Clamp(currentPageIndex += 1, 0, pageMaxCount);
            }
            presentHistoryMainView.PresentBoxPagerView.Refresh(currentPageIndex, scrollItemMaxNumberPerPage, pageMaxCount);
            // The rows of the previous page are cleared before SetPresentHistoryScrollView fills
            // in the new page and refreshes the pager again.
            presentHistoryMainView.PresentHistoryListView.DestroyAll();
            SetPresentHistoryScrollView();
        }

    }
}
