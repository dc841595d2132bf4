/*
 * Runs the screen that shows one board thread's replies, 20 per page, with page 1 holding the
 * newest numbers. Start fetches the thread, shows page 1 and sets the title before the
 * transition-in animation plays. Paging, jumps, posting, deleting and reporting all go through
 * BbsApi and then rebuild the visible range from BbsReplyRepository, using page ranges from
 * GetNumberMinMax. A flag records whether the conversation popup is open, which decides whether a
 * refresh goes to the popup or to the main list. The scene the screen was opened from decides how
 * the back transition to the thread list runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Controller.Common;
using Alice.EventHandler.Bbs;
using Alice.Model.Bbs;
using Alice.Net.Http.Bbs;
using Alice.Net.Http.Profile;
using Alice.View.Bbs;
using Alice.View.Bbs.Common;
using Alice.View.Bbs.ReplyList;
using Alice.View.Bbs.ThreadList;
using Alice.View.Common;
using Aries.Common;
using Aries.GameLib;
using Aries.Http;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.Bbs
{
    /// <summary>
  /// 討論串内容画面コントローラ
    /// </summary>
  public class BbsReplyListController : BaseController, IBbsConversationEventHandler, IBbsDeletePopupEventHandler, IBbsDeleteReplyEventHandler, IBbsNewReplyEventHandler, IBbsOpenReplyFormEventHandler, IBbsOrgPlayerNameButtonEventHandler, IBbsPagingEventHandler, IBbsPlayerIconPressEventHandler, IBbsPlayerNameButtonEventHandler, IBbsReplyPopupPagingEventHandler, IBbsReplyPopupPlayerNameButtonEventHandler, IBbsReportEventHandler, IBbsResBackButtonEventHandler, IBbsShowConversationEventHandler, ITransitionInitialize
  {
    // Inspectorに表示するInstanceHolder
    [SerializeField]
    private BbsReplyListMainViewFacade mainView = null;

    [SerializeField]
    private ScrollRect scrollRect = null;

    [SerializeField]
    private Text titleText = null;

    // 前の画面に渡すデータ
    private BbsThreadCategoryType category;
    private BbsTabViewType focusTab;

    // パラメータ
    private int bbsThreadDataId = 0;
    /// <summary>
    /// Compared with BbsSearchThread in OnTransitionSceneStart to choose a back transition instead
    /// of building a fresh thread-list scene.
    /// </summary>
    private SceneType previousSceneName;  // BbsReplyListから遷移するシーンは複数あるため、戻る遷移時に戻るべきシーンを保存しておく
    /// <summary>
    /// 0 when the form is opened for a plain reply; OnConversation sets it to the reply being
    /// answered.
    /// </summary>
    private int number;  // 選択している書き込みの書き込み番号
    /// <summary>
    /// Stays -1 until Start's first OnPaging sets it to 1; pages count from 1, newest replies
    /// first.
    /// </summary>
    private int currentPage = -1;
    private int lastPage = -1;
    /// <summary>
    /// Set only by OnPlayerName; while it is 0, OnTransitionSceneStart refuses the ProfileTop
    /// transition.
    /// </summary>
    private int userId = 0;  // プロフィールを見ることができるユーザId

    /// <summary>
    /// Set only inside the success callback of Start's fetch; Start's coroutine waits on it before
    /// animating in.
    /// </summary>
    private bool isFinishGetData = false;

    [SerializeField]
    private PostingCommentParts postingCommentParts = null;

    [SerializeField]
    private GameObject resViewBackButton = null;

    // >>レス表示ビュー
    [SerializeField]
    private BbsReplyPopupView bbsReplyPopupView = null;
    /// <summary>
    /// True while the conversation popup is shown; report and delete callbacks use it to refresh
    /// the popup page instead of the main list.
    /// </summary>
    private bool bbsReplyPopupViewOpen = false;
    // <<

    // 削除ポップアップ
    [SerializeField]
    private BbsReplyDeletePopupView bbsReplyDeletePopupView = null;

    /// <summary>
    /// 初期化データ
    /// </summary>
    public class InitialData : BaseController.BaseInitialData
    {
      public BbsThreadCategoryType category;
      public BbsTabViewType focusTab;
      public int bbsThreadDataId;
      public SceneType previousSceneName;

      public InitialData(BbsThreadCategoryType category, BbsTabViewType focusTab, int bbsThreadDataId, SceneType previousSceneName)
      {
        this.category = category;
        this.focusTab = focusTab;
        this.bbsThreadDataId = bbsThreadDataId;
        this.previousSceneName = previousSceneName;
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
      // Data of any other type leaves every field at its default, so the thread id stays 0.
      var initialData = data as InitialData;
      if (initialData == null)
      {
        return;
      }

      this.category = initialData.category;
      this.focusTab = initialData.focusTab;
      this.bbsThreadDataId = initialData.bbsThreadDataId;
      this.previousSceneName = initialData.previousSceneName;
    }

    /// <summary>
    /// 開始
    /// </summary>
    private IEnumerator Start()
    {
      // The transition mask stays up while the first fetch runs; IsAutoTransition is false, so the
      // animation below is started by hand once data has arrived.
      SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition);
      BbsApi.ReplyList(this.bbsThreadDataId, 0, 3, () =>
      {
        this.OnPaging(PagingType.FirstPage);
        this.SetThreadTitleName();

        this.isFinishGetData = true;
      }, this.OnShowErrorPopup);

      // Waits across frames until the fetch callback has built the first page, then one more end
      // of frame so the laid-out list is drawn before the animation.
      yield return new WaitUntil(() => this.isFinishGetData);
      yield return new WaitForEndOfFrame();

      this.StartTransitionInAnimation();
    }

    /// <summary>
    /// 通報ポップアップ表示(レス)
    /// </summary>
    public void OnOpenReportReplyPopup(int id, string userName)
    {
      var bbsReportInputData = new BbsReportInputData(id, userName);
      this.OnShowPopup<BbsReportInputData>("BbsReportReplyPopup", bbsReportInputData);
    }

    /// <summary>
    /// 通報
    /// </summary>
    public void OnReportReply(int id, string reason, Alice.View.Common.PopupView popupView)
    {
      BbsApi.ReportReply(this.bbsThreadDataId, id, reason, (res) =>
      {
        this.OnHidePopup(popupView);
        this.OnShowPopup<View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData(res.message));

        // After a report, only the view that is currently visible is refreshed; in the main list
        // the reported item's report button is also hidden, if that item is still shown.
        if (this.bbsReplyPopupViewOpen)
        {
          this.bbsReplyPopupView.UpdateCurrentPage();
        }
        else
        {
          this.UpdateCurrentPage();
          var bbsReplyListItemView = this.mainView.GetBbsReplyListItemViewById(id);
          if (bbsReplyListItemView == null)
          {
            return;
          }

          bbsReplyListItemView.SetReplyReportButtonActive(false);
        }
      }, this.OnShowErrorPopup);
    }

    /// <summary>
    /// 通報ポップアップ表示(スレッド)
    /// </summary>
    public void OnOpenReportThreadPopup(int id, string userName)
    {
      var bbsReportInputData = new BbsReportInputData(id, userName);
      this.OnShowPopup<BbsReportInputData>("BbsReportThreadPopup", bbsReportInputData);
    }

    /// <summary>
    /// 通報(スレッド)
    /// </summary>
    public void OnReportThread(int id, string reason, Alice.View.Common.PopupView popupView)
    {
      BbsApi.ReportThread(id, reason, (res) =>
      {
        this.OnHidePopup(popupView);
        this.OnShowPopup<View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData(res.message));
        // The thread summary's report button is always disabled; a list item whose id matches also
        // loses its thread report button.
        this.mainView.SetThreadSummaryReportButtonActive(false);

        var bbsReplyListItemView = this.mainView.GetBbsReplyListItemViewById(id);
        if (bbsReplyListItemView == null)
        {
          return;
        }

        bbsReplyListItemView.SetThreadReportButtonActive(false);
      }, this.OnShowErrorPopup);
    }

    /// <summary>
    /// シーン遷移開始 (override)
    /// </summary>
    public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
    {
      if (sceneName == SceneType.BbsThreadList.ToString())
      {
        // Opened from search: go back through the scene stack so the search results survive,
        // instead of rebuilding the thread list from category and tab.
        if (this.previousSceneName == SceneType.BbsSearchThread)
        {
          this.OnTransitionSceneBackStart(true);
        }
        else
        {
          var initialData = new BbsThreadListController.InitialData(this.category, this.focusTab);
          this.OnTransitionSceneStart<BbsThreadListController>(sceneName, initialData);
        }
      }
      else if (sceneName == SceneType.ProfileTop.ToString())
      {
        // userId is only filled by a name tap, so 0 means no profile was chosen.
        if (this.userId == 0)
        {
          Debug.LogWarning("ユーザIdが0のため遷移しない");
          return;
        }

        ProfileApi.GetAliceTargetProfileData(this.userId, (res) =>
        {
          Profile.ProfileTopController.InitialData initialData = new Profile.ProfileTopController.InitialData();
          initialData.aliceProfileDataRes = res;
          OnTransitionSceneStart<Profile.ProfileTopController>(SceneType.ProfileTop.ToString(), initialData);
        });
      }
      else
      {
        base.OnTransitionSceneStart(sceneName);
      }
    }

    /// <summary>
    /// Bbsレス投稿処理
    /// </summary>
    public void OnNewReply()
    {
      var comment = this.postingCommentParts.GetComment();
      var ownerNumber = this.postingCommentParts.GetNumber();

      // The last cached reply is read before filtering, and its number (0 if the repository has no
      // reply for this thread) is sent with the new reply.
      var getModel = AriesSingleton<BbsReplyRepository>.Instance.GetLast(this.bbsThreadDataId);
      KeywordFilter.FilterText(comment, (result) =>
      {
        // QuaviNex.KeywordFilter.Result
        switch (result)
        {
          // BLACK and ERROR both block posting and show the rejection popup; GRAY, OK and any
          // other result post the comment.
          case QuaviNex.KeywordFilter.Result.BLACK: // "黒"判定の場合（入力不可）
          case QuaviNex.KeywordFilter.Result.ERROR:
            this.OnShowPopup<View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。"));
            break;
          case QuaviNex.KeywordFilter.Result.GRAY: // "グレー"判定の場合（入力不可ではない）
          case QuaviNex.KeywordFilter.Result.OK:   // "OK"判定の場合（入力不可ではない）
          default:
            // OKだった場合の実行処理
            BbsApi.NewReply(this.bbsThreadDataId, getModel != null ? getModel.Number : 0, ownerNumber, comment,
              () =>
              {
                // On success the form is closed and the current page is fetched again, so the new
                // reply shows up.
                this.postingCommentParts.OnClosePostingCommentParts();
                this.UpdateCurrentPage();
              }, this.OnShowErrorPopup);
            break;
        }
      });
    }

    /// <summary>
    /// Bbsレス削除処理
    /// </summary>
    public void OnDeleteReply(int id)
    {
      // Deletion refreshes whichever view is visible, in the same way as reporting.
      BbsApi.DeleteReply(this.bbsThreadDataId, id, () =>
      {
        if (this.bbsReplyPopupViewOpen)
        {
          this.bbsReplyPopupView.UpdateCurrentPage();
        }
        else
        {
          this.UpdateCurrentPage();
        }
      }, this.OnShowErrorPopup);
    }

    /// <summary>
    /// Bbsレス内容取得処理
    /// </summary>
    public void UpdateCurrentPage()
    {
      int startNumber, endNumber;
      // Unlike OnPaging, this always fetches from the server, even when the repository already
      // holds the whole range.
      this.GetNumberMinMax(this.currentPage, out startNumber, out endNumber);

      BbsApi.ReplyList(this.bbsThreadDataId, startNumber - 1, 1, () =>
      {
        this.mainView.Setup(this.bbsThreadDataId, startNumber, endNumber);
        this.mainView.SetPageText(this.currentPage, this.GetLastPage());
      }, this.OnShowErrorPopup);
    }

    /// <summary>
    /// Bbsレス内容取得処理
    /// </summary>
    public void OnPaging(PagingType type)
    {
      // Paging events are ignored while this component is disabled.
      if (!this.enabled)
      {
        return;
      }

      // The last page is recomputed from the repository each time, because the last reply number
      // grows as replies are fetched or posted.
      this.lastPage = this.GetLastPage();

      switch (type)
      {
        case PagingType.FirstPage:
          this.currentPage = 1;
          break;

        case PagingType.PreviousPage:
          // Clamped to 1..lastPage; e.g. on page 3 of 3, NextPage stays on 3.
          this.currentPage = Mathf.Max(1, this.currentPage - 1);
          break;

        case PagingType.NextPage:
          this.currentPage = Mathf.Min(this.lastPage, this.currentPage + 1);
          break;

        case PagingType.LastPage:
          this.currentPage = this.lastPage;
          break;
      }

      int startNumber, endNumber;
      this.GetNumberMinMax(this.currentPage, out startNumber, out endNumber);

      // The server is only called when the repository lacks part of the page's number range;
      // otherwise the view is built from cached data at once.
      var isExistAll = AriesSingleton<BbsReplyRepository>.Instance.IsExistAll(this.bbsThreadDataId, startNumber, endNumber);
      if (!isExistAll)
      {
        BbsApi.ReplyList(this.bbsThreadDataId, startNumber - 1, 1, () =>
        {
          this.mainView.Setup(this.bbsThreadDataId, startNumber, endNumber);
          this.mainView.SetPageText(this.currentPage, this.lastPage);
        });
      }
      else
      {
        this.mainView.Setup(this.bbsThreadDataId, startNumber, endNumber);
        this.mainView.SetPageText(this.currentPage, this.lastPage);
      }
    }

    /// <summary>
    /// 総レス番号数からページを作成する最後のページ数取得
    /// </summary>
    public int GetLastPage()
    {
      // Example: last number 45 gives (44 / 20) + 1 = 3 pages; with no replies, (-1 / 20)
      // truncates to 0, so the result is still 1 page.
      const int oneLinePage = 20;
      return ((this.GetLastNumber() - 1) / oneLinePage) + 1;
    }

    /// <summary>
    /// 最終のレス番取得
    /// </summary>
    public int GetLastNumber()
    {
      // Returns 0 when the repository has no reply for this thread.
      var getModel = AriesSingleton<BbsReplyRepository>.Instance.GetLast(this.bbsThreadDataId);
      return getModel != null ? getModel.Number : 0;
    }

    /// <summary>
    /// ページごとの総レス数を取得
    /// </summary>
    public void GetNumberMinMax(int page, out int min, out int max)
    {
      const int oneLinePage = 20;

      // Pages count down from the newest number. With last number 45: page 1 gives min 26 and max
      // 45 + 1 = 46, page 2 gives 6..25, and page 3 gives min clamped to 1 and max 5.
      var totalNumber = this.GetLastNumber();

      max = totalNumber - ((page - 1) * oneLinePage);
      min = Mathf.Max(totalNumber - (page * oneLinePage) + 1, 1);

      // Only page 1 extends its upper bound by one number above the last reply.
      if (page == 1)
      {
        max++;
      }
    }

    /// <summary>
    /// 自ユーザの編集権限があるかどうか
    /// </summary>
    public void OnOpenReplyForm()
    {
      // A user in a penalty period gets a popup, and the form stays closed.
      var own = AriesSingleton<Alice.Model.Penalty.PenaltyModelRepository>.Instance.GetOwn();
      if (own.IsPenaltyTime)
      {
        this.OnShowPopup<View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData("由於是監視對象用戶，\r\n機能受到限制。"));
        return;
      }

      // Resetting to 0 makes the form post a plain reply, not an answer to an earlier one.
      this.number = 0;
      this.postingCommentParts.OnOpenPostingCommentParts();
      this.postingCommentParts.SetUp(this.bbsThreadDataId, 0);
    }

    //////////////////////////////   会話レスポンス処理   ///////////////////////////////////

    /// <summary>
    /// 会話レス書き込み画面を開く
    /// </summary>
    public void OnConversation(int id, int number)
    {
      this.number = number;
      this.postingCommentParts.OnOpenPostingCommentParts();
      this.postingCommentParts.SetUp(this.bbsThreadDataId, this.number);
    }

    /// <summary>
    /// レス表示ビュー表示処理
    /// </summary>
    public void OnShowConversation(int id, int number)
    {
      // Fades in over 0.6 seconds and slides to the local origin; OnResBackButton reverses this by
      // sliding to x = -1200.
      this.bbsReplyPopupView.GetComponent<CanvasGroup>().DOFade(1, 0.6f);
      this.bbsReplyPopupView.gameObject.transform.DOLocalMove(Vector3.zero, TransitionTime).SetEase(Ease.OutCirc);
      this.bbsReplyPopupView.Setup(this.bbsThreadDataId, number);
      this.bbsReplyPopupView.LoadData();
      this.bbsReplyPopupView.gameObject.SetActive(true);
      this.bbsReplyPopupView.SetBackButton(true);
      this.bbsReplyPopupViewOpen = true;
      // The main list's bottom buttons are hidden while the popup covers the list, and are shown
      // again on back.
      this.mainView.SetBottomButtonActive(false);
    }

    /// <summary>
    /// レスビュー戻る
    /// </summary>
    public void OnResBackButton()
    {
      this.bbsReplyPopupView.GetComponent<CanvasGroup>().DOFade(0, TransitionTime);
      this.bbsReplyPopupView.gameObject.transform.DOLocalMove(new Vector3(-1200, 0, 0), TransitionTime).SetEase(Ease.InCirc);
      this.resViewBackButton.SetActive(false);
      // Clearing the flag sends later report and delete refreshes back to the main list.
      this.bbsReplyPopupViewOpen = false;
      this.mainView.SetBottomButtonActive(true);
    }

    /// <summary>
    /// 削除ポップアップ表示
    /// </summary>
    /// <param name="id"></param>
    public void OnOpenDeletePopup(int id)
    {
      this.bbsReplyDeletePopupView.SetData(id);
    }

    /// <summary>
    /// 別レスポン処理
    /// </summary>
    public void OnPagingPopup(PagingType type)
    {
    }

    /// <summary>
    /// 名前タップ処理
    /// </summary>
    public void OnPlayerName(int userId)
    {
      // Storing the id lets a later ProfileTop transition request through OnTransitionSceneStart
      // use it; OnPressPlayerIcon does not store it.
      this.userId = userId;
      TransitToProfileTop(userId);
    }

    /// <summary>
    /// アイコン画像押下処理
    /// </summary>
    public void OnPressPlayerIcon(int userId)
    {
      TransitToProfileTop(userId);
    }
    ////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// プロフィール画面へ遷移する
    /// </summary>
    /// <param name="userId"></param>
    private void TransitToProfileTop(int userId)
    {
      // Id 0 is treated as no user, and no profile is requested.
      if (userId == 0)
      {
        Debug.LogWarning("ユーザIdが0のため遷移しない");
        return;
      }

      // The scene change happens only after the profile data arrives, and the response is handed
      // to the profile screen.
      ProfileApi.GetAliceTargetProfileData(userId, (res) =>
      {
        Profile.ProfileTopController.InitialData initialData = new Profile.ProfileTopController.InitialData();
        initialData.aliceProfileDataRes = res;
        OnTransitionSceneStart<Profile.ProfileTopController>(SceneType.ProfileTop.ToString(), initialData);
      });
    }

    /// <summary>
    /// タイトル名セット
    /// </summary>
    private void SetThreadTitleName()
    {
      // The category comes from the cached thread with this id, so the thread must already be in
      // BbsThreadRepository (Start calls this after its fetch completes).
      var category = AriesSingleton<BbsThreadRepository>.Instance.GetByBbsThreadDataId(this.bbsThreadDataId).Category;
      if (category == BbsThreadCategoryType.Strategy)
      {
        this.titleText.text = "攻略・討論串";
      }
      else if (category == BbsThreadCategoryType.Recruitment)
      {
        this.titleText.text = "募集・討論串";
      }
      else if (category == BbsThreadCategoryType.Etc)
      {
        this.titleText.text = "聊天・討論串";
      }
      else if (category == BbsThreadCategoryType.Undefined)
      {
        this.titleText.text = "討論串";
      }
      else
      {
        this.titleText.text = "討論串";
      }
    }

    /// <summary>
    /// 名前押下処理
    /// </summary>
    public void OnClickOrgPlayerName(int number)
    {
      var endNumber = this.GetLastNumber();

      // Maps a reply number to a page and a row, matching GetNumberMinMax: with last number 45,
      // number 30 gives page 1, row 15 + 1 = 16 (page 1 starts at 46), while number 20 gives page
      // 2, row 5 (page 2 starts at 25).
      var page = (endNumber - number) / 20 + 1;
      var cellIndex = (endNumber - number) % 20;
      cellIndex = page == 1 ? cellIndex + 1 : cellIndex;

      this.JumpToData(page, cellIndex);
    }

    /// <summary>
    /// 指定した位置にジャンプする
    /// </summary>
    public void JumpToData(int targetPage, int cellIndex)
    {
      int startNumber, endNumber;

      // On the current page only a scroll is needed, so no data is loaded.
      if (this.currentPage == targetPage)
      {
        this.mainView.SetJumpDataIndex(cellIndex, true);
        return;
      }

      this.lastPage = this.GetLastPage();
      // currentPage moves to the target before loading, so later paging continues from the page
      // jumped to.
      this.currentPage = targetPage;
      this.GetNumberMinMax(targetPage, out startNumber, out endNumber);

      var isExistAll = AriesSingleton<BbsReplyRepository>.Instance.IsExistAll(this.bbsThreadDataId, startNumber, endNumber);
      if (!isExistAll)
      {
        BbsApi.ReplyList(this.bbsThreadDataId, startNumber - 1, 1, () =>
        {
          this.mainView.Setup(this.bbsThreadDataId, startNumber, endNumber);
          this.mainView.SetPageText(targetPage, this.lastPage);
        });
      }
      else
      {
        this.mainView.Setup(this.bbsThreadDataId, startNumber, endNumber);
        this.mainView.SetPageText(targetPage, this.lastPage);
      }

      // The second argument is false after a page switch and true when the target row was already
      // on screen.
      this.mainView.SetJumpDataIndex(cellIndex, false);
    }
  }
}
