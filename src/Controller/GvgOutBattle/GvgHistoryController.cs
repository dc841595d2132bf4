/*
 * Shows the battle history of one guild-versus-guild battle in five tabs, each remembering its own
 * page. Initialize reads gvgDataId from InitialData, shows the transition mask and starts
 * LoadGvgHistoryData. Every tab and pager handler afterwards only changes gvgBattleHistoryType and
 * pageNo and reruns that same coroutine. Each run highlights the tab and requests the page. It
 * then rebuilds the history view and pager from the response, stores the page total in totalPage,
 * and starts the transition-in animation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aries.Http;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Common;

using Alice.Net.Http.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using Alice.Controller.Common;

namespace Alice.Controller.GvgOutBattle
{
    public class GvgHistoryController : BaseController
    {
        // ==================================================
        // Class
        // ==================================================
        public class InitialData : BaseInitialData
        {
            public int gvgDataId;
          
            public InitialData(int gvgDataId)
            {
                this.gvgDataId = gvgDataId;
             
            }
        }

        // ==================================================
        // SerializeField
        // ==================================================
        [SerializeField]
        private GvgBattleHistoryView gvgBattleHistoryView = null;

        [SerializeField]
        private GvgHistoryTabMenuParts gvgHistoryTabMenuParts = null;

        [SerializeField]
        private GvgHistoryPagerParts gvgHistoryPagerParts = null;

        // ==================================================
        // private Field
        // ==================================================
        private int gvgDataId;
        /// <summary>
        /// Starts at the enum's default value, which decides the tab shown by the first load; it is
        /// sent to the API cast to int.
        /// </summary>
        private GvgBattleHistoryType gvgBattleHistoryType;
        /// <summary>
        /// Page requested by LoadGvgHistoryData; the per-tab fields below remember each tab's page
        /// so that switching tabs restores it.
        /// </summary>
        private int pageNo = 1;
        /// <summary>
        /// Page total from the most recent response, shared by all tabs; the Next handler clamps
        /// against it.
        /// </summary>
        private int totalPage = 1;
        private int pageNoAll = 1;
        private int pageNoSelf = 1;
        private int pageNoSelfGuild = 1;
        private int pageNoEnemyGuild = 1;
        private int pageNoArt = 1;

        /// <summary>
        /// Returns false; LoadGvgHistoryData starts the transition-in animation itself once a page
        /// has been shown.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        // ==================================================
        // public Method
        // ==================================================
        public override void Initialize(BaseInitialData data)
        {
            var initData = data as GvgHistoryController.InitialData;
            // Without this screen's InitialData, no mask is shown and nothing is fetched.
            if (initData == null)
            {
                return;
            }
            // マスクを表示
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            gvgDataId = initData.gvgDataId;

            // マスクを表示
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // 通信
            StartCoroutine(LoadGvgHistoryData());
        }

        IEnumerator LoadGvgHistoryData()
        {
            // The tab highlight switches before the request, so a newly chosen tab is already
            // marked while its page loads.
            gvgHistoryTabMenuParts.SwitchGvgHistoryTab(gvgBattleHistoryType);

            bool initFinish = false;
            // 初期表示ページ取得
            GvgOutBattleApi.GetBattleHistory(gvgDataId, (int)gvgBattleHistoryType, pageNo, (GetBattleHistoryRes gvgBattleHistoryRes) =>
            {

                // 戦史モデル作成
                var gvgBattleHistoryModel =
                    gvgBattleHistoryRes.gvgBattleHistory.Select(@record => Aries.Common.AriesSingleton<GvgBattleHistoryModelFactory>.Instance.Create(record)).ToList();

                // Overwritten on every load, so after a tab switch it holds the new tab's total.
                totalPage = gvgBattleHistoryRes.gvgBattleHistoryPage;

                // 戦史セット
                gvgBattleHistoryView.SetData(gvgBattleHistoryModel);

                // 戦史生成
                gvgBattleHistoryView.SetUI();

                // UIページセット
                gvgHistoryPagerParts.SetGvgHistoryPager(pageNo, gvgBattleHistoryRes.gvgBattleHistoryPage);

                initFinish = true;
            }, (System.Collections.Generic.IEnumerable<Aries.Http.TelvonexResError> error) =>
            {
                // Only the popup is shown; initFinish stays false, so this run never reaches the
                // animation at the end.
                OnShowErrorPopup(error);
            });

            // 初期化待ち
            yield return new WaitUntil(() => initFinish);

            // Waiting for the end of the frame lets the rebuilt view render once before the
            // animation starts.
            yield return new WaitForEndOfFrame();
            
            // Runs after every load, including tab and page changes, not only the first.
            StartTransitionInAnimation();
        }

        // ==================================================
        // public Method
        // ==================================================

        /// <summary>
        /// 全タブがクリックされた時の処理
        /// </summary>
        public void OnAllTabClicked()
        {
            gvgBattleHistoryType = GvgBattleHistoryType.all;
            // Restores the page this tab had last, so returning to a tab shows the same page.
            pageNo = pageNoAll;
            StartCoroutine(LoadGvgHistoryData());
        }

        /// <summary>
        /// 自分タブがクリックされた時の処理
        /// </summary>
        public void OnSelfTabClicked()
        {
            gvgBattleHistoryType = GvgBattleHistoryType.self;
            pageNo = pageNoSelf;
            StartCoroutine(LoadGvgHistoryData());
        }

        /// <summary>
        /// 自軍ギルドタブがクリックされた時の処理
        /// </summary>
        public void OnSelfGuildTabClicked()
        {
            gvgBattleHistoryType = GvgBattleHistoryType.selfGuild;
            pageNo = pageNoSelfGuild;
            StartCoroutine(LoadGvgHistoryData());
        }

        /// <summary>
        /// 敵軍ギルドタブがクリックされた時の処理
        /// </summary>
        public void OnEnemyGuildTabClicked()
        {
            gvgBattleHistoryType = GvgBattleHistoryType.enemyGuild;
            pageNo = pageNoEnemyGuild;
            StartCoroutine(LoadGvgHistoryData());
        }

        /// <summary>
        /// 武功タブがクリックされた時の処理
        /// </summary>
        public void OnArtTabClicked()
        {
            gvgBattleHistoryType = GvgBattleHistoryType.art;
            pageNo = pageNoArt;
            StartCoroutine(LoadGvgHistoryData());
        }

        /// <summary>
        /// Pagerの戻るのがクリックされた時の処理
        /// </summary>
        public void OnPagerPrevButtonClicked()
        {
            // タブの種類を見て、ページNoを減らす、１以上
            switch (gvgBattleHistoryType)
            {
                case GvgBattleHistoryType.all:
                    // The chained assignment updates both the tab's remembered page and the page
                    // to request; for example, pageNoAll 1 stays 1 and pageNoAll 4 becomes 3.
                    pageNo = pageNoAll = pageNoAll <= 1 ? 1 : pageNoAll - 1;
                    break;
                case GvgBattleHistoryType.self:
                    pageNo = pageNoSelf = pageNoSelf <= 1 ? 1 : pageNoSelf - 1;
                    break;
                case GvgBattleHistoryType.selfGuild:
                    pageNo = pageNoSelfGuild = pageNoSelfGuild <= 1 ? 1 : pageNoSelfGuild - 1;
                    break;
                case GvgBattleHistoryType.enemyGuild:
                    pageNo = pageNoEnemyGuild = pageNoEnemyGuild <= 1 ? 1 : pageNoEnemyGuild - 1;
                    break;
                case GvgBattleHistoryType.art:
                    pageNo = pageNoArt = pageNoArt <= 1 ? 1 : pageNoArt - 1;
                    break;
            }

            // The page is reloaded even when the clamp left it unchanged.
            StartCoroutine(LoadGvgHistoryData());
        }

        /// <summary>
        /// Pagerの進むのがクリックされた時の処理
        /// </summary>
        public void OnPagerNextButtonClicked()
        {
            // タブの種類を見て、ページNoを増やす、最大ページ以下
            switch (gvgBattleHistoryType)
            {
                case GvgBattleHistoryType.all:
                    // Clamped to totalPage from the last response; for example, with totalPage 3,
                    // pageNoAll 3 stays 3 and pageNoAll 2 becomes 3.
                    pageNo = pageNoAll = pageNoAll >= totalPage ? totalPage : pageNoAll + 1;
                    break;
                case GvgBattleHistoryType.self:
                    pageNo = pageNoSelf = pageNoSelf >= totalPage ? totalPage : pageNoSelf + 1;
                    break;
                case GvgBattleHistoryType.selfGuild:
                    pageNo = pageNoSelfGuild = pageNoSelfGuild >= totalPage ? totalPage : pageNoSelfGuild + 1;
                    break;
                case GvgBattleHistoryType.enemyGuild:
                    pageNo = pageNoEnemyGuild = pageNoEnemyGuild >= totalPage ? totalPage : pageNoEnemyGuild + 1;
                    break;
                case GvgBattleHistoryType.art:
                    pageNo = pageNoArt = pageNoArt >= totalPage ? totalPage : pageNoArt + 1;
                    break;
            }

            StartCoroutine(LoadGvgHistoryData());
        }
    }
}
