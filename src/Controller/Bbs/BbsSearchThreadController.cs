/*
 * Runs the thread search screen: a trimmed keyword is sent to the server, and the results are then
 * paged 20 at a time by counting matching threads in BbsThreadRepository. Start only builds the
 * empty view and animates in; every search resets to page 1. The last tapped thread id and the
 * category and tab received at initialization are passed on when moving to the reply list or back
 * to the thread list. Toggling a favorite calls the server only and reverts the list item's state
 * if the call fails.
 */
using System.Collections.Generic;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Controller.Common;
using Alice.EventHandler.Bbs;
using Alice.EventHandler.Common;
using Alice.Model.Bbs;
using Alice.Net.Http.Bbs;
using Alice.View.Bbs.SearchThread;
using Alice.View.Bbs.ThreadList;
using Alice.View.Common;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.Bbs
{
    /// <summary>
  /// 検索結果画面コントローラ
    /// </summary>
  public class BbsSearchThreadController : BaseController, IBbsFavoriteThreadEventHandler, IBbsPagingEventHandler, IBbsSearchThreadEventHandler, IBbsShowReplyEventHandler, ITransitionInitialize, ITransitionSceneStartEventHandler
  {
    // Inspectorに表示するInstanceHolder
    [SerializeField]
    private BbsSearchThreadMainViewFacade mainView = null;

    [SerializeField]
    private GameObject bbsSearchDescriptionText = null;

    // 前の画面に渡すデータ
    private BbsThreadCategoryType category;
    private BbsTabViewType focusTab;

    // パラメータ
    private string searchWord;
    /// <summary>
    /// 1-based current page; set to 1 in Start and on each new search.
    /// </summary>
    private int page = 0;
    /// <summary>
    /// Set by OnShowReply and read when the BbsReplyList transition starts.
    /// </summary>
    private int bbsThreadDataId = 0;

    /// <summary>
    /// 初期化データ
    /// </summary>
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

    /// <summary>
    /// 自動遷移はしない
    /// </summary>
    protected override bool IsAutoTransition
    {
      get { return false; }
    }

    /// <summary>
    /// 初期化データを受け取る
    /// </summary>
    public override void Initialize(BaseInitialData data)
    {
      var initialData = data as InitialData;
      if (initialData == null)
      {
        return;
      }

      this.category = initialData.category;
      this.focusTab = initialData.focusTab;
    }

    /// <summary>
    /// 開始
    /// </summary>
    public void Start()
    {
      SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition);
      // No data is fetched here; the list stays empty until OnSearchThread runs.
      this.page = 1;
      this.mainView.Setup();
      this.StartTransitionInAnimation();
    }

    /// <summary>
    /// Bbsリスト検索処理
    /// </summary>
    public void OnSearchThread(string title)
    {
      // Leading and trailing spaces are removed, so a keyword of only spaces counts as empty and
      // shows the prompt popup.
      this.searchWord = title.Trim();

      if (string.IsNullOrEmpty(this.searchWord))
      {
        BaseController.Instance.OnShowPopup<View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData("請輸入搜尋關鍵字。"));
        return;  
      }

      BbsApi.SearchThread(
        this.searchWord,
        (res) =>
        {
          // The description text is shown only when the search returns no threads; paging then
          // reads the count back from the repository.
          this.bbsSearchDescriptionText.SetActive(res.bbsThreadDataList.Length == 0);
          this.OnPaging(PagingType.FirstPage);
        },
        (error) =>
        {
          // On failure the old results are cleared and the description text is shown before the
          // error popup.
          this.mainView.Clear();
          this.bbsSearchDescriptionText.SetActive(true);
          this.OnShowErrorPopup(error);
        });
    }

    /// <summary>
    /// レス表示
    /// </summary>
    public void OnShowReply(int id)
    {
      this.bbsThreadDataId = id;
    }

    /// <summary>
    /// シーン遷移開始 (override)
    /// </summary>
    public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
    {
      if (sceneName == SceneType.BbsReplyList.ToString())
      {
        // The previous scene is passed as BbsSearchThread so that the reply list's back transition
        // returns here.
        var initialData = new BbsReplyListController.InitialData(this.category, this.focusTab, this.bbsThreadDataId, SceneType.BbsSearchThread);
        this.OnTransitionSceneStart<BbsReplyListController>(sceneName, initialData);
      }
      else if (sceneName == SceneType.BbsThreadList.ToString())
      {
        var initialData = new BbsThreadListController.InitialData(this.category, this.focusTab);
        this.OnTransitionSceneStart<BbsThreadListController>(sceneName, initialData);
      }
      else
      {
        base.OnTransitionSceneStart(sceneName);
      }
    }

    /// <summary>
    /// 次ページ読み込み
    /// </summary>
    public void OnPaging(PagingType type)
    {
      switch (type)
      {
        case PagingType.FirstPage:
          this.page = 1;
          break;

        case PagingType.PreviousPage:
          this.page = Mathf.Max(this.page - 1, 1);
          break;

        case PagingType.NextPage:
          // Clamped to 1..GetLastPage, which is recounted from the repository on each call.
          this.page = Mathf.Min(this.page + 1, this.GetLastPage());
          break;

        case PagingType.LastPage:
          this.page = this.GetLastPage();
          break;
      }

      int startNumber, endNumber;
      // Range and page text are recomputed, then the view reloads with the same keyword for the
      // new range.
      this.GetNumberMinMax(this.page, out startNumber, out endNumber);
      this.mainView.SetPageText(this.GetLastPage(), this.page);
      this.mainView.Reload(this.searchWord, startNumber, endNumber);
    }

    /// <summary>
    /// ページごとの総レス数を取得
    /// </summary>
    public void GetNumberMinMax(int page, out int min, out int max)
    {
      const int oneLinePage = 20;
      // Bounds start at 0, unlike the reply list: with 45 matches, page 1 is 0..20, page 2 is
      // 20..40 and page 3 is 40..45, with max capped by the count.
      min = (page - 1) * oneLinePage;
      max = Mathf.Min(page * oneLinePage, this.GetCount());
    }

    /// <summary>
    /// 総レス番号数からページを作成する最後のページ数取得
    /// </summary>
    public int GetLastPage()
    {
      const int oneLinePage = 20;
      // 45 matches give (44 / 20) + 1 = 3; 0 matches still give 1 page, because -1 / 20 truncates
      // to 0.
      return ((this.GetCount() - 1) / oneLinePage) + 1;
    }

    /// <summary>
    /// 件数取得
    /// </summary>
    public int GetCount()
    {
      // Counts cached threads whose title matches the current keyword, so results depend on what
      // the last search put in the repository.
      return AriesSingleton<Alice.Model.Bbs.BbsThreadRepository>.Instance.CountByTitle(this.searchWord);
    }

    /// <summary>
    /// お気に入りスレッド押下時処理
    /// </summary>
    public void OnClickFavoriteThread(int id, bool isFavorite)
    {
      // The cast gives both method groups one delegate type, so the conditional can pick between
      // them; true adds the favorite, false removes it.
      var changeAction = isFavorite ? BbsApi.NewFavoriteThread : (System.Action<int, System.Action, System.Action<IEnumerable<TelvonexResError>>>)BbsApi.DeleteFavoriteThread;
      changeAction(id, () =>
      {
        // NOTE: スレッド一覧画面に戻ったときに状態が食い違わないように、リポジトリの更新はしない
      }, (res) =>
      {
        // On failure the item's toggle is set back to the opposite of the requested state before
        // the error popup is shown.
        var listItem = this.mainView.GetListItemByThreadId(id);
        if (listItem != null)
        {
          listItem.SetFavorite(!isFavorite);
        }

        this.OnShowErrorPopup(res);
      }
      );
    }
  }
}
