/*
 * Shows the GVG event's paged list of main-battle guilds and reacts to pager and guild-information
 * clicks. Start loads the current page and hands it to the view. Each page response is cached by
 * page number, so revisiting a page skips the API call. The pager handlers take the new page from
 * the view's current page, store it in PageNo and reload. Initialize has to run before Start for
 * the event-state flag to use the top model.
 */
namespace Alice.Controller.GvgEvent
{
    using System.Collections;
    using Alice.Controller.Common;
    using Alice.Net.Http.GvgEvent;
    using Alice.View.Common;
    using Alice.View.GvgEvent;
    using Alice.Model.GvgEvent;
    using Aries.Common;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using System;
    using System.Collections.Generic;
    using Alice.EventHandler.Common;
    using Alice.Manager.Se;
    using Alice.Util;
    using UniRx;
    using Debug = UnityEngine.Debug;
    #pragma warning disable 0649
    
    /// <summary>
    /// GVGイベントメインバトル一覧Controller
    /// </summary>
    public class GvgEventMainBattleListController : BaseController, IPagerEventHandler, Alice.EventHandler.Guild.IGuildInformationhEventHandler
    {
        //ギルド一覧GameObject
        [SerializeField]
        private GvgEventMainBattleListView gvgEventMainBattleListView;

        /// <summary>
        /// Set only by Initialize; stays null when the data is missing or of another type.
        /// </summary>
        private GvgEventTopModel gvgEventTopModel;

        /// <summary>
        /// Page responses keyed by page number. Entries are never removed, so once a page is
        /// stored, later loads of it reuse that response.
        /// </summary>
        private Dictionary<int, GetMainBattleGuildListRes> getMainBattleGuildListResDic =
            new Dictionary<int, GetMainBattleGuildListRes>();

        /// <summary>
        /// Zero, its value before any pager click, is read as page 1.
        /// </summary>
        private int PageNo { get; set; }

        public class InitialData : BaseInitialData
        {
            public GvgEventTopModel gvgEventTopModel;
        }

        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }

            gvgEventTopModel = initialData.gvgEventTopModel;
        }

        private new void Awake()
        {
            // NoChange is set before base.Awake runs; Start later replaces it with
            // GvgEventTopController.backType.
            ViewBackType = BackType.NoChange;

            base.Awake();
        }

        private void Start()
        {
            ViewBackType = GvgEventTopController.backType;

            GetDataListAndSetView();
        }

        private void GetDataListAndSetView()
        {
            StartCoroutine(GetGvgEventMainbattleList(getMainBattleGuildListRes =>
            {
                // With gvgEventTopModel null, the lifted comparison yields false, so the view is
                // told the event is not past the ultimate battle.
                gvgEventMainBattleListView.SetGvgEventBattleListView(
                    gvgEventTopModel?.EventStateType > GvgEventStateType.AfterUltimateBattle, getMainBattleGuildListRes);
            }));
        }

        /// <summary>
        /// GVGイベントメインバトル一覧を取得する
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        private IEnumerator GetGvgEventMainbattleList(Action<GetMainBattleGuildListRes> callback)
        {
            GetMainBattleGuildListRes getMainBattleGuildListRes = null;
            // Example: PageNo 0 loads page 1 and PageNo 3 loads page 3.
            var page = PageNo != 0 ? PageNo : 1;
            Debug.Log(page);
            if (getMainBattleGuildListResDic.ContainsKey(page))
            {
                getMainBattleGuildListRes = getMainBattleGuildListResDic[page];
            }
            else
            {
                // The callback stores the response both locally, which ends the wait below, and in
                // the cache for later visits.
                GvgEventApi.GetMainBattleGuildList(page, res =>
                {
                    getMainBattleGuildListRes = res;
                    getMainBattleGuildListResDic.Add(page, res);
                });
            }

            //説明データを取得できるまで待つ
            yield return new WaitUntil(() => getMainBattleGuildListRes != null);
            // Reached only once a non-null response has come from the cache or the API callback;
            // until then the coroutine keeps waiting.
            callback(getMainBattleGuildListRes);
        }

        /// <summary>
        /// ギルド情報ボタンクリックの振り分け処理
        /// </summary>
        /// <param name="guildDataId"></param>
        public void OnClickGuildInformationButton(int guildDataId)
        {
            // IDs of zero or below are ignored. Each valid click adds a new
            // GuildControllerExtension component to this object and starts the transition from it.
            if (guildDataId > 0)
            {
                gameObject.AddComponent<ControllerExtension.Guild.GuildControllerExtension>()
                    .TransitionToGuildTopScene(guildDataId);
            }
        }

        #region ページャー処理

        public void OnPagerPrevArrowClicked()
        {
            // Example: on page 3, PageNo becomes 2 and page 2 is loaded; on page 1 nothing
            // happens. The scroll position is reset before the reload.
            if (gvgEventMainBattleListView.GetCurrentPage() > 1)
            {
                gvgEventMainBattleListView.ResetScrollViewPosition();
                PageNo = gvgEventMainBattleListView.GetCurrentPage() - 1;
                GetDataListAndSetView();
            }
        }

        public void OnPagerNextArrowClicked()
        {
            // Example: on page 4 of 5, PageNo becomes 5; on the last page the click does nothing.
            if (gvgEventMainBattleListView.GetCurrentPage() < gvgEventMainBattleListView.GetMaxPage())
            {
                gvgEventMainBattleListView.ResetScrollViewPosition();
                PageNo = gvgEventMainBattleListView.GetCurrentPage() + 1;
                GetDataListAndSetView();
            }
        }

        #endregion
    }
}
