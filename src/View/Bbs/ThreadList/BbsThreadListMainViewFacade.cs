/*
 * Shows one page of bulletin-board threads for the selected tab in an EnhancedScroller and keeps
 * the paging buttons and the "current / max" label in step. Setup must run first: it wires every
 * tab and makes this object the scroller's delegate. Reload stores the tab type and the [min, max)
 * slice and then asks the scroller to rebuild. The scroller calls back into GetNumberOfCells and
 * GetCellView. The thread list is fetched from BbsThreadRepository lazily, on the first
 * GetCellView call after a Reload, and then reused for the remaining cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alice.View.Bbs.ThreadList
{
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;
	using EnhancedUI.EnhancedScroller;
	using Aries.Common;
	using Alice.Model.Bbs;
	using Alice.View.Bbs.Common;
	using RenvaNix.Core.Extension;

	public class BbsThreadListMainViewFacade:MonoBehaviour,IEnhancedScrollerDelegate
	{
		[SerializeField]
		private BbsTabViewBase[] tabViewList;

		[SerializeField]
		private EnhancedScroller scroller;

		[SerializeField]
		private EnhancedScrollerCellView threadListItemPrefab;

		[SerializeField]
		private Text pageCountText;

        [SerializeField]
        private BbsPagingButton[] prevPageButtons;

        [SerializeField]
        private BbsPagingButton[] nextPageButtons;

		/// <summary>
		/// Start index, inclusive, into models for the page shown.
		/// </summary>
		private int min;

		/// <summary>
		/// End index, exclusive, into models; the cell count is max - min.
		/// </summary>
		private int max;

		private BbsTabViewType type;

		public List<BbsThreadModel> models;

        /// <summary>
        /// Set by Reload and cleared by ReloadThreadData, so the repository is queried once per
        /// rebuild rather than once per cell.
        /// </summary>
        private bool reload;

		public void Setup()
		{
			this.tabViewList.ForEach(view => view.Setup());

			// The scroller pulls its cell count, sizes and views from this object, so Reload has
			// nothing to draw until this runs.
			this.scroller.Delegate = this;
		}

		public void SetPage(int max,int current)
		{
			// Example: max 3, current 1 hides the previous buttons, shows the next buttons and
			// writes "1 / 3". With max 1 and current 1 both sets are hidden.
			var showPrevButtons = current >1 ? true : false;

			this.prevPageButtons.ForEach(button =>
			{
				button.gameObject.SetActive(showPrevButtons);
			});

			var showNextButtons = current<max? true : false;

			this.nextPageButtons.ForEach(button =>
			{
				button.gameObject.SetActive(showNextButtons);
			});

			this.pageCountText.text = string.Format("{0} / {1}",current,max);
		}

		public void ReloadThreadData()
		{
			// Each tab type maps to one repository query, sorted newest first. A type not listed
			// here leaves models as it was.
			switch(this.type)
			{
				case BbsTabViewType.Reserved:
				this.models = AriesSingleton<BbsThreadRepository>.Instance
					.FindByCategory((int)BbsThreadCategoryType.Reserved)
					.OrderByDescending(record => record.UpdatedTime)
				.ToList();
				break;

				case BbsTabViewType.Recruitment:
				this.models = AriesSingleton<BbsThreadRepository>.Instance
					.FindByCategory(BbsThreadCategory.Recruitment)
					.OrderByDescending(record => record.UpdatedTime)
				.ToList();
				break;

				case BbsTabViewType.Strategy:
				this.models = AriesSingleton<BbsThreadRepository>.Instance
					.FindByCategory(BbsThreadCategory.General)
					.OrderByDescending(record => record.UpdatedTime)
				.ToList();
				break;

				case BbsTabViewType.Etc:
				this.models = AriesSingleton<BbsThreadRepository>.Instance
					.FindByCategory(BbsThreadCategory.Weekly)
					.OrderByDescending(record => record.UpdatedTime)
				.ToList();
				break;

				// Favorites are ordered by when they were favorited, not by thread update time.
				case BbsTabViewType.Favorite:
				this.models = AriesSingleton<BbsThreadRepository>.Instance
					.FindByFavorite()
					.OrderByDescending(record => record.FavoriteCreatedTime)
				.ToList();
				break;
			}

			reload = false;
		}

		public void Reload(BbsTabViewType type,int min,int max)
		{
            this.reload = true;
			this.type = type;
			this.min = min;
			this.max = max;

			// The scroller calls back into GetNumberOfCells and GetCellView, so type, min and max
			// must already be stored here.
			this.scroller.ReloadData();
		}

		public BbsTabViewType GetTabViewType()
		{
			var activeTab = this.tabViewList
				.FirstOrDefault(tab => tab != null && tab.GetComponent<Toggle>().isOn);
			
			// Tabs are scanned in array order and null entries are skipped. The first tab whose
			// toggle is on wins, and Favorite is returned when none is on.
			return activeTab != null ? activeTab.GetBbsTabViewType(): BbsTabViewType.Favorite;
		}

		public void SetTabViewType(BbsTabViewType type)
		{
			foreach(var tab in this.tabViewList)
			{
				// Every tab with a matching type is switched on and all others off. A change in
				// isOn fires the tab's onValueChanged listener, which updates its sprite and
				// labels.
				tab.GetComponent<Toggle>().isOn = tab.GetBbsTabViewType() == type;
			}
		}

		public BbsThreadListItemView GetListItemByThreadId(int id)
		{
			// Searches the active list item views in the scene, which are only the cells the
			// scroller has currently built. Returns null when none has this id.
			return FindObjectsOfType<BbsThreadListItemView>()
				.FirstOrDefault(view => view != null && view.Id == id);
		}

		#region IEnhancedScrollerDelegate

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			// Example: min 20, max 40 gives 20 cells.
			return this.max - this.min;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			// Every row uses the same fixed height.
			return 145f; 
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			// Cells are numbered from the start of the page, so with min 20 a cellIndex of 3 reads
			// models[23].
			var index = this.min + cellIndex;

			// Refreshes models on the first cell built after Reload. When the page has no cells,
			// this call never happens and models keeps its old contents.
			if(this.reload)
                this.ReloadThreadData();

			// ElementAt throws when index is past the end, so models must hold at least max
			// entries.
			var model = this.models.ElementAt(index);

            // The prefab must carry a BbsThreadListItemView; otherwise the cast yields null and
            // the next line fails.
            var cell = scroller.GetCellView(this.threadListItemPrefab) as BbsThreadListItemView;
				
            // The scroller may hand back a recycled view, so the view is reset before it is bound
            // to the new model.
            cell.Reset();
			cell.Setup(model);

			return cell;
		}

		#endregion

	}
}
