/*
 * Runs the bulletin-board thread list scene: it loads threads for the selected category or
 * favorites tab and shows them twenty per page. Start clears the locally stored thread records,
 * waits for user data, sets up the view and opens the initial tab. It then waits for that tab's
 * load callback to set isFinishGetData before starting the transition-in animation itself. Tab
 * clicks call BbsApi and, on success, page over the stored threads that GetCount counts. The
 * current category, tab and chosen reply thread id are passed on as initial data when moving to
 * the new-thread, search or reply scenes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Bbs;
using Alice.EventHandler.Common;
using Alice.Net.Http.Bbs;
using Alice.Model.Bbs;
using Alice.Model.User;
using Alice.Model.Penalty;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Bbs.ThreadList;
using Aries.Common;
using Aries.Http;

namespace Alice.Controller.Bbs
{
    public class BbsThreadListController :
        BaseController,
        IEventSystemHandler,
        IBbsCategoryTabEventHandler,
        IBbsFavoriteTabEventHandler,
        IBbsFavoriteThreadEventHandler,
        IBbsPagingEventHandler,
        IBbsShowReplyEventHandler,
        IBbsShowThreadSearchEventHandler,
        ITransitionInitialize,
        ITransitionSceneStartEventHandler
    {
        //インスペクター
        [SerializeField]
        private BbsThreadListMainViewFacade mainView;
        [SerializeField]
        private ScrollRect scrollRect;
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Button bbsNewThreadButton;

        //カウンター
        private int page;
        //カテゴリー
        private BbsThreadCategoryType category;
        //タブの種類
        private BbsTabViewType focusTab;
        /// <summary>
        /// Thread id recorded by OnShowReply and passed to the reply list scene on the next
        /// BbsReplyList transition.
        /// </summary>
        private int bbsThreadDataId;
        //最終取得データが完了したか(読み込みが完了したらtrue,続き読み込みでfalse,通信エラーでfalse)
        private bool isFinishGetData;

        /// <summary>
        /// Carries the category and tab to open, as read by Initialize before Start runs.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public BbsThreadCategoryType category;
            public BbsTabViewType focusTab;
            public InitialData(BbsThreadCategoryType category, BbsTabViewType focusTab) {
                this.category = category;
                this.focusTab = focusTab;
            }
        }

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        /// <summary>
        /// シーン開始時、BaseController.StartTransitionInAnimationの前に呼び出される
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            InitialData initialData = data as InitialData;
            // Data of any other type leaves category and focusTab unchanged.
            if(initialData == null) {
                return;
            }
            category = initialData.category;
            focusTab = initialData.focusTab;
        }

        /// <summary>
        /// Stays -1 until the first OnPaging call computes it from the stored thread count.
        /// </summary>
        private int lastPage = -1;

        /// <summary>
        /// シーン開始時、遷移アニメの後に呼び出される
        /// </summary>
        private System.Collections.IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            //掲示板記事取得前にデータベースを空にする
            AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<Alice.Data.Bbs.BbsThreadDataRecord>();

            // Set by both the success and the error callback, so the wait below ends either way.
            bool isGetUserModel = false;
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(
                delegate (UserModel res) { isGetUserModel = true; },
                err => { isGetUserModel = true; OnShowErrorPopup(err); }
            ));
            // The user data must arrive before setup; if GetUserData reports an error, the error
            // popup is shown and setup continues.
            yield return new WaitWhile(delegate () { return !isGetUserModel; });

            // The page resets to 1 here, and the FirstPage paging after the tab load sets it to 1
            // again.
            page = 1;

            //UI初期設定
            mainView.Setup();
            // Gives the view one frame after Setup before tabs are selected and data is requested.
            yield return null;

            //投稿数チェック
            CheckExceed();


            //フォーカスタブに合わせて設定
            //通常フォーカスタブ
            if(focusTab == BbsTabViewType.Favorite) {
                mainView.SetTabViewType(focusTab);
                // Passing false skips the already-selected check, because Initialize has already
                // set focusTab to this same tab.
                OnClickFavoriteTab(false);
            }
            else if(focusTab == BbsTabViewType.Undefined) {
                // Undefined opens the recruitment tab; the default insideScene of true still loads
                // it, since focusTab is Undefined and differs from Recruitment.
                mainView.SetTabViewType(BbsTabViewType.Recruitment);
                OnClickCategoryTab(BbsTabViewType.Recruitment);
            }
            else {
                mainView.SetTabViewType(focusTab);
                OnClickCategoryTab(focusTab, false);
            }
            // Either the success or the error callback of the tab request sets this flag, so a
            // failed load also lets the scene appear.
            yield return new WaitUntil(() => isFinishGetData);
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        // =========================== [IBbsCategoryTabEventHandler] ===========================

        public void OnClickCategoryTab(BbsTabViewType selectedTab, bool insideScene = true)
        {
            //insideScene=trueの場合、すでにtrueのタブが選択されていたら何もしない
            if(focusTab == selectedTab && insideScene) {
                return;
            }

            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Category and tab are stored before the request, so GetCount and SetTitle read the
            // new tab even if the request fails.
            category = selectedTab.ToCategoryType();
            focusTab = selectedTab;
            SetTitle();
            // The tab enum is sent to the API as its integer value.
            BbsApi.ThreadList(
                (int)selectedTab,
                delegate () { isFinishGetData = true; OnPaging(PagingType.FirstPage); EventMaskCanvas.Instance.Hide(MaskType.Transition); },
                delegate(IEnumerable<TelvonexResError> res) { isFinishGetData = true; mainView.Reload(focusTab, 0, 0); EventMaskCanvas.Instance.Hide(MaskType.Transition); OnShowErrorPopup(res); }
            );
        }

        // =========================== [IBbsFavoriteTabEventHandler] ===========================

        public void OnClickFavoriteTab(bool insideScene = true)
        {
            //insideScene=trueの場合、すでにtrueのタブが選択されていたら何もしない
            if(focusTab == BbsTabViewType.Favorite && insideScene) {
                return;
            }

            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Favorites belong to no single category, so category becomes Undefined, and that
            // value is passed on to later scenes.
            category = BbsThreadCategoryType.Undefined;
            focusTab = BbsTabViewType.Favorite;
            SetTitle();
            BbsApi.FavoriteThreadList(
                delegate() { isFinishGetData = true; OnPaging(PagingType.FirstPage); EventMaskCanvas.Instance.Hide(MaskType.Transition); },
                delegate (IEnumerable<TelvonexResError> res) { isFinishGetData = true; EventMaskCanvas.Instance.Hide(MaskType.Transition); OnShowErrorPopup(res); }
            );
        }

        // =========================== [IBbsFavoriteThreadEventHandler] ===========================

        public void OnClickFavoriteThread(int id, bool isFavorite)
        {
            // isFavorite true picks NewFavoriteThread and false picks DeleteFavoriteThread; both
            // take the same id, success and error callback shape.
            Action<int, Action, Action<IEnumerable<TelvonexResError>>> action = isFavorite ? (Action<int, Action, Action<IEnumerable<TelvonexResError>>>)BbsApi.NewFavoriteThread : BbsApi.DeleteFavoriteThread;
            
            action(
                id,
                () => { },
                delegate(IEnumerable<TelvonexResError> res) {
                    // On failure the row, if still shown, is set back to the opposite of the
                    // requested state, so the star matches the unchanged server state.
                    var itemView = mainView.GetListItemByThreadId(id);
                    if(itemView != null) {
                        itemView.SetFavorite(!isFavorite);
                    }
                    OnShowErrorPopup(res);
                }
            );
        }

        // =========================== [IBbsShowReplyEventHandler] ===========================

        public void OnShowReply(int id)
        {
            bbsThreadDataId = id;
        }

        // =========================== [IBbsShowThreadSearchEventHandler] ===========================

        public void OnShowThreadSearch()
        {

        }

        // =========================== [ITransitionSceneStartEventHandler] ===========================

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            if(sceneName == AppDefine.SceneType.BbsNewThread.ToString()) {
                // A user under penalty gets a notice popup and stays in this scene instead of
                // opening the new-thread scene.
                if(AriesSingleton<PenaltyModelRepository>.Instance.GetOwn().IsPenaltyTime) {
                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData("由於是監視對象用戶，\r\n機能受到限制。"));
                    return;
                }
                BbsNewThreadController.InitialData initData = new BbsNewThreadController.InitialData(category, focusTab);
                base.OnTransitionSceneStart<BbsNewThreadController>(sceneName, initData, null, TransitionTime);
            }
            else if(sceneName == AppDefine.SceneType.BbsSearchThread.ToString()) {
                BbsSearchThreadController.InitialData initData = new BbsSearchThreadController.InitialData(category, focusTab);
                base.OnTransitionSceneStart<BbsSearchThreadController>(sceneName, initData, null, TransitionTime);
            }
            else if(sceneName == AppDefine.SceneType.BbsReplyList.ToString()) {
                BbsReplyListController.InitialData initData = new BbsReplyListController.InitialData(category, focusTab, bbsThreadDataId, AppDefine.SceneType.BbsReplyList);
                base.OnTransitionSceneStart<BbsReplyListController>(sceneName, initData, null, TransitionTime);
            }
            else {
                // Any other scene name goes through the base transition without initial data.
                base.OnTransitionSceneStart(sceneName);
            }
        }

        // =========================== [IBbsPagingEventHandler] ===========================

        public void OnPaging(PagingType type)
        {
            // The count and last page are recomputed on every paging call, so they follow whatever
            // the repository holds now.
            int count = GetCount();
            lastPage = GetLastPage(count);
            switch(type) {
                case PagingType.FirstPage:
                    page = 1;
                    break;
                case PagingType.PreviousPage:
                    // Previous is clamped at 1 and Next at lastPage, so clicking past either end
                    // leaves the page where it is.
                    page = Mathf.Max(page - 1, 1);
                    break;
                case PagingType.NextPage:
                    page = Mathf.Min(page + 1, lastPage);
                    break;
                case PagingType.LastPage:
                    page = lastPage;
                    break;
            }
            // Example: 45 threads give lastPage 3; on page 3, min is 40 and max is min(60, 45) =
            // 45.
            int min, max;
            GetNumberMinMax(count, page, out min, out max);

            mainView.SetPage(lastPage, page);
            mainView.Reload(focusTab, min, max);
        }

        /// <summary>
        /// Turns a 1-based page into a 0-based range of twenty items, with max capped at the total
        /// count; page 1 of 45 gives 0 to 20.
        /// </summary>
        private void GetNumberMinMax(int count, int page, out int min, out int max)
        {
            //20件表示する
            min = (page - 1) * 20;
            max = Mathf.Min(page * 20, count);
        }

        /// <summary>
        /// Ceiling of count / 20 using integer division. With 0 threads, (0 - 1) / 20 truncates to
        /// 0, so the last page is 1 and the range is 0 to 0.
        /// </summary>
        private int GetLastPage(int count)
        {
            //20件表示する
            return ((count - 1) / 20) + 1;
        }

        //数を取得
        private int GetCount()
        {
            switch(focusTab) {
                // The four category tabs count stored threads in their own category. Any other
                // tab, including Undefined, counts 0.
                case BbsTabViewType.Reserved: return AriesSingleton<BbsThreadRepository>.Instance.CountByCategory((int)focusTab.ToCategoryType());
                case BbsTabViewType.Strategy: return AriesSingleton<BbsThreadRepository>.Instance.CountByCategory((int)focusTab.ToCategoryType());
                case BbsTabViewType.Recruitment: return AriesSingleton<BbsThreadRepository>.Instance.CountByCategory((int)focusTab.ToCategoryType());
                case BbsTabViewType.Etc: return AriesSingleton<BbsThreadRepository>.Instance.CountByCategory((int)focusTab.ToCategoryType());
                // The favorites tab counts stored threads marked as favorite rather than a
                // category.
                case BbsTabViewType.Favorite: return AriesSingleton<BbsThreadRepository>.Instance.CountByFavorite();
            }
            return 0;
        }

        private void SetTitle()
        {
            // Undefined gets the same title as Strategy, and Reserved matches no branch, so the
            // existing title text stays for it.
            if(focusTab == BbsTabViewType.Strategy) {
                titleText.text = "佈告欄・攻略";
            }
            else if(focusTab == BbsTabViewType.Recruitment) {
                titleText.text = "佈告欄・募集";
            }
            else if(focusTab == BbsTabViewType.Etc) {
                titleText.text = "佈告欄・聊天";
            }
            else if(focusTab == BbsTabViewType.Favorite) {
                titleText.text = "佈告欄・我的最愛";
            }
            else if(focusTab == BbsTabViewType.Undefined) {
                titleText.text = "佈告欄・攻略";
            }
        }

        /// <summary>
        /// Runs asynchronously and does not hold up Start. The new-thread button is only ever
        /// enabled here, when the server reports the post limit is not exceeded; otherwise it keeps
        /// its current state, and no error callback is given.
        /// </summary>
        private void CheckExceed()
        {
            BbsApi.CheckExceed(
                delegate (BbsCheckExceedRes res){
                    if(!res.isExceed) {
                        bbsNewThreadButton.interactable = true;
                    }
                },
                null
            );
        }
    }
}
