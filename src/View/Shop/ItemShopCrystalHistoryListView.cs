/*
 * Scrolling list of crystal transactions driven by EnhancedScroller, with this component as its
 * delegate. SetTransactionHistory stores the history, clears the scroller and the cached heights,
 * and schedules a reload. GetCellView fills each cell, forces a canvas layout and caches the
 * cell's real height, which GetCellViewSize returns on later layouts. LateUpdate runs the
 * scheduled reload a frame later so the measured heights can take effect.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using QuaviNex;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalHistoryListView : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [SerializeField]
        private EnhancedScroller scroller;

        [SerializeField]
        private EnhancedScrollerCellView itemPrefab;

        [SerializeField]
        private GameObject resultEmpty;

        [SerializeField]
        private Text coinBalanceText;

        [SerializeField]
        private Text freeCoinBalanceText;

        private TransactionHistory transactionHistory;

        /// <summary>
        /// -1 means no reload is pending; SetTransactionHistory sets 1, so the first LateUpdate
        /// only counts down to 0, the next one reloads, and the counter then returns to -1.
        /// </summary>
        private int reloadScrollerFrameCountLeft = -1;

        /// <summary>
        /// Measured cell heights keyed by data index; an index with no entry, or a stored height of
        /// 0, falls back to the default in GetCellViewSize.
        /// </summary>
        private Dictionary<int, float> heightDictionary = new Dictionary<int, float>();

        private void LateUpdate()
        {
            if (reloadScrollerFrameCountLeft == -1) return;

            if (reloadScrollerFrameCountLeft < 1)
            {
                // At first, try to reload data without limitation of RectTransform's height.
                var rt = scroller.GetComponent<RectTransform>();
                var size = rt.sizeDelta;
                // The first reload runs with an unbounded height so cells are created and measured
                // without the viewport limit; the size is then restored and the scroller is
                // reloaded again using the cached heights.
                rt.sizeDelta = new Vector2(size.x, float.MaxValue);
                scroller.ReloadData();
                rt.sizeDelta = size;
                scroller.ReloadData();
            }
            reloadScrollerFrameCountLeft--;
        }

        public void SetTransactionHistory(TransactionHistory transactionHistory)
        {
            this.transactionHistory = transactionHistory;
            scroller.ClearAll();

            heightDictionary.Clear();
            reloadScrollerFrameCountLeft = 1;

            scroller.Delegate = this;

            if (this.transactionHistory != null)
            {
                SetResultEmptyActive(this.transactionHistory.getTransactions().Length <= 0);
            }
        }

        public Transaction[] GetTransactions()
        {
            return transactionHistory.getTransactions();
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (transactionHistory == null) return 0;
            return transactionHistory.getTransactions().Length;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            float height = 0;
            heightDictionary.TryGetValue(dataIndex, out height);
            return height != 0 ? height : 90f; // 仮の初期値90
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var data = transactionHistory.getTransactions()[dataIndex];
            var cellView = scroller.GetCellView(itemPrefab);
            cellView.GetComponent<ItemShopCrystalHistoryPartView>().SetData(data);
            Canvas.ForceUpdateCanvases();

            // The height is read after Canvas.ForceUpdateCanvases so it reflects the layout of the
            // data just set.
            heightDictionary[dataIndex] = cellView.gameObject.GetComponent<RectTransform>().sizeDelta.y;

            return cellView;
        }

        public void SetResultEmptyActive(bool isActive)
        {
            resultEmpty.SetActive(isActive);
        }

        public void SetBalance(Balance balance)
        {
            coinBalanceText.text = balance.getCharge().ToString("#,0");
            freeCoinBalanceText.text = balance.getFree().ToString("#,0");
        }
    }
}
