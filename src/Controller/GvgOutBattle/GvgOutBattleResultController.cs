/*
 * Drives the result screen of one guild-versus-guild battle and its battle log popup. Initialize
 * takes gvgDataId from InitialData, Start asks the repository for the result model, and the
 * OnShowPopup override opens the log, detail or sort popups by name. Log paging lives here in
 * pageNo, totalPage and type. OnExtractPage resets to page 1 for a new filter, OnPager moves
 * within 1 to totalPage, and both go through OnUpdatePage, which fetches a history page and hands
 * it to the popup.
 */
using System;
using Aries.Http;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


using Alice.EventHandler.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using Alice.Controller.Common;
using Alice.Net.Http.GvgOutBattle;

namespace Alice.Controller.GvgOutBattle
{
    public class GvgOutBattleResultController : BaseController, IGvgOutBattleResultEventHandler, ITransitionInitialize
    {
        // ==================================================
        // Class
        // ==================================================
        public class InitialData : BaseInitialData
        {
            public int gvgDataId;
            public int battleNum;
            public InitialData(int gvgDataId, int battleNum)
            {
                this.gvgDataId = gvgDataId;
                this.battleNum = battleNum;
            }
        }

        // ==================================================
        // Serialize Field
        // =================================================
        [SerializeField] GvgOutBattleResultPartsView gvgResultParts = null;       // 拠点構図一覧
        [SerializeField] GvgOutBattleRankingPartsView gvgResultRankingParts = null;
        /// <summary>
        /// Set by every OnUpdatePage call and passed to the sort popup, so that popup receives the
        /// log popup of the last page load, or null before any load.
        /// </summary>
        private GvgBattleLogPopupView gvgBattleLogPopup;

        GvgOutBattleResultModel resultModel;

        // ==================================================
        // Field
        // ==================================================
        private int gvgDataId = 284;
        private int pageNo = 1;     // ログのページを保存
        /// <summary>
        /// Overwritten by each history response; the Next and Last pager cases rely on it.
        /// </summary>
        private int totalPage = 1;      // バトルログの最終ページを保存
        /// <summary>
        /// Filter type of the log list: 0 after the log popup opens, then whatever OnExtractPage
        /// received.
        /// </summary>
        private int type;

        public override void Initialize(BaseInitialData data)
        {
            var initData = data as InitialData;
            if (initData != null)
            {
                gvgDataId = initData.gvgDataId;
            }
            else
            {
                // gvgDataId then keeps its field initializer.
                Debug.LogError("No such params");
            }
        }

        void Start()
        {
            Aries.Common.AriesSingleton<GvgOutBattleResultModelRepository>.Instance.
                GetGvgBattleResultModel(gvgDataId,
                                        (GvgOutBattleResultModel data) =>
                                        {
                                            // Only stored; the detail popup case checks it for
                                            // null and returns while the result has not arrived.
                                            resultModel = data;
                                        },
                                        OnShowErrorPopup);
        }

        /// <summary>
        /// バトルログ表示
        /// </summary>
        public override void OnShowPopup(string pagePopupName, Action action = null)
        {
            switch (pagePopupName)
            {
                // バトルログ
                case "GvgBattleLogPopup":
                    // Opening the log resets the filter and page, and the popup is created with
                    // the same 0 and 1.
                    type = 0;
                    pageNo = 1;
                    var battlelogData = new GvgBattleLogPopupView.InitialData(0, 1);
                    OnShowPopup<GvgBattleLogPopupView.InitialData>(pagePopupName, battlelogData);
                    break;

                // ログ抽出ポップアップ
                case "GvgResultDetailPopup":
                    if (resultModel == null)
                    {
                        return;
                    }

                    break;

                // ソートポップアップ
                case "GvgLogSortPopup":
                    var logSortData = new Alice.View.GvgOutBattle.GvgLogSortPopupParts.InitialData(gvgBattleLogPopup);
                    OnShowPopup<GvgLogSortPopupParts.InitialData>(pagePopupName, logSortData);
                    break;
            }
        }


        /// <summary>
        /// ログを抽出ボタン
        /// </summary>
        public void OnUpdatePage(GvgBattleLogPopupView gvgBattleLogPopup, int type, int pageNo, Action<int> pageAct = null)
        {

            this.gvgBattleLogPopup = gvgBattleLogPopup;
            // The list is cleared before the request and again inside the callback right before
            // filling, so each response replaces the rows rather than appending to them.
            gvgBattleLogPopup.ClearBattleLogList();
            gvgBattleLogPopup.SetButtonsActiveFalse();  // ボタンを押せなくする

            GvgOutBattleApi.GetBattleHistory(gvgDataId, type, pageNo, (GetBattleHistoryRes x) =>
            {
                gvgBattleLogPopup.ClearBattleLogList();  // ログをクリア
                totalPage = x.gvgBattleHistoryPage;
                // The int type is cast to the popup's Extract enum, so the filter values passed
                // around here must match that enum.
                gvgBattleLogPopup.UpdatePage(x, (GvgBattleLogPopupView.Extract)type, pageNo);
                if (pageAct != null)
                {
                    // pageAct receives the total page count from the response, not the page that
                    // was requested.
                    pageAct(x.gvgBattleHistoryPage);
                }

            }, OnShowErrorPopup);
        }

        public void OnExtractPage(PopupView popupView, GvgBattleLogPopupView gvgBattleLogPopup, int type)
        {
            this.type = type;
            pageNo = 1;

            gvgBattleLogPopup.ClearBattleLogList();
            // The request is made only after the filter popup has been hidden.
            OnHidePopup(popupView, () => OnUpdatePage(gvgBattleLogPopup, type, pageNo));
        }

        /// <summary>
        /// 先頭、前へ、次へ、末尾の処理
        /// </summary>
        public void OnPager(PopupView popupView, GvgOutBattlePagerButton.Pager pager)
        {
            var gvgBattleLogPopup = (GvgBattleLogPopupView)popupView;

            switch (pager)
            {
                case GvgOutBattlePagerButton.Pager.Next:
                    // Example: pageNo 5 with totalPage 5 becomes 6, is clamped back to 5, and page
                    // 5 is fetched again.
                    if (++pageNo > totalPage)
                    {
                        pageNo = totalPage;
                    }

                    OnUpdatePage(gvgBattleLogPopup, type, pageNo, (int x) => { });
                    break;
                case GvgOutBattlePagerButton.Pager.Prev:
                    if (--pageNo < 1)
                    {
                        pageNo = 1;
                    }

                    OnUpdatePage(gvgBattleLogPopup, type, pageNo, (int x) => { });
                    break;
                case GvgOutBattlePagerButton.Pager.Last:
                    // Requests the last known totalPage, then sets pageNo to the total reported by
                    // that response.
                    OnUpdatePage(gvgBattleLogPopup, type, totalPage, (int x) => { pageNo = x; });
                    break;
                case GvgOutBattlePagerButton.Pager.First:
                    // pageNo is set to 1 only once the response arrives.
                    OnUpdatePage(gvgBattleLogPopup, type, 1, (int x) => { pageNo = 1; });
                    break;
            }
        }
    }
}
