/*
 * Drives the screen for starting a new bulletin-board thread. Initialize copies the category and
 * focus tab from the incoming data, Start replaces Undefined values with Recruitment and sets up
 * the view, and CategrySelected keeps both fields matched when the user picks a category.
 * OnNewThread runs a callback chain: the title filter, then the description filter, then
 * BbsApi.NewThread, and on success it opens the reply list for the new thread id. Going back to
 * the thread list passes along the current category and tab.
 */
using Alice.Config;
using Alice.Controller.Bbs;
using Alice.EventHandler.Bbs;
using Alice.Model.Bbs;
using Alice.Net.Http.Bbs;
using Alice.View.Bbs.NewThread;
using Alice.View.Bbs.ThreadList;
using Aries.GameLib;
using Aries.Http;
using QuaviNex.KeywordFilter;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Alice.Controller.Common
{
	public class BbsNewThreadController : BaseController, IBbsNewThreadCategorySelectedEventHandler, IBbsNewThreadEventHandler, ITransitionInitialize
	{
		[SerializeField]
		private BbsNewThreadMainViewFacade mainView;

		private BbsThreadCategoryType category;

		private BbsTabViewType focusTab;

		private string replyComeFrom;

		private int bbsThreadDataId;

		protected override bool IsAutoTransition
		{
			get
			{
				return false;
			}
		}

		public override void Initialize(BaseController.BaseInitialData data)
		{
			// Null, or data of any other type, is ignored, and the fields keep their current
			// values.
			InitialData initialData = data as InitialData;
			if (initialData == null)
			{
				return;
			}
			this.category = initialData.category;
			this.focusTab = initialData.focusTab;
		}

		public void Start()
		{
			global::RenvaNix.Core.Common.SingletonMonoBehaviour<global::Alice.View.Common.EventMaskCanvas>.Instance.Show(global::Alice.View.Common.MaskType.Transition, global::Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			if (category == BbsThreadCategoryType.Undefined)
			{
				category = BbsThreadCategoryType.Recruitment;
			}
			if (focusTab == BbsTabViewType.Undefined)
			{
				focusTab = BbsTabViewType.Recruitment;
			}
			mainView.Setup(focusTab);
			StartTransitionInAnimation();
		}

		/// <summary>
		/// Returns silently if the title or the description is null or empty. Both strings are
		/// captured here, so later edits in the view don't reach the request, while the icon id is
		/// read only after both filters pass.
		/// </summary>
		public void OnNewThread()
		{
			bool isEmpty = false;
			string title = mainView.GetTitle();
			if (string.IsNullOrEmpty(title))
			{
				isEmpty = true;
			}
			string description = mainView.GetDescription();
			if (string.IsNullOrEmpty(description))
			{
				isEmpty = true;
			}
			if (isEmpty)
			{
				return;
			}
			Action onSuccessDescription = delegate
			{
				BbsApi.NewThread((int)category, mainView.GetIconId(), title, description, delegate(int newId)
				{
					BbsReplyListController.InitialData replyListData = new BbsReplyListController.InitialData(category, focusTab, newId, AppDefine.SceneType.BbsNewThread);
					OnTransitionSceneStart<BbsReplyListController>(AppDefine.SceneType.BbsReplyList.ToString(), replyListData, null, TransitionTime);
				}, OnShowErrorPopup);
			};
			Action onSuccessTitle = delegate
			{
				FilterString(description, onSuccessDescription);
			};
			FilterString(title, onSuccessTitle);
		}

		private void FilterString(string str, Action onSuccess)
		{
			KeywordFilter.FilterText(str, delegate(Result result)
			{
				// BLACK and ERROR both show the popup without calling onSuccess, which ends the
				// chain. Any other result continues it.
				switch (result)
				{
				case Result.BLACK:
				case Result.ERROR:
					OnShowPopup(CommonOKPopupName, new Alice.View.Common.Popup.GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。", null, null), null);
					break;
				default:
					onSuccess();
					break;
				}
			});
		}

		public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
		{
			if (sceneName == AppDefine.SceneType.BbsThreadList.ToString())
			{
				BbsThreadListController.InitialData initParam = new BbsThreadListController.InitialData(category, focusTab);
				OnTransitionSceneStart<BbsThreadListController>(sceneName, initParam, null, TransitionTime);
			}
			else
			{
				base.OnTransitionSceneStart(sceneName, true);
			}
		}

		public void CategrySelected(BbsThreadCategoryType category)
		{
			this.category = category;
			// The tab is derived from the category, so the tab later handed to the reply list or
			// the thread list matches the chosen category.
			focusTab = category.ToTabViewType();
		}

		public class InitialData : BaseController.BaseInitialData
		{
			public BbsThreadCategoryType category;

			public BbsTabViewType focusTab;

			public InitialData(BbsThreadCategoryType category, BbsTabViewType focusTab)
			{
				this.category = category;
				this.focusTab = focusTab;
			}
		}
	}
}
