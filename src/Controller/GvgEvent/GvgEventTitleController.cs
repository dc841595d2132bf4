/*
 * Shows the guild-battle event title list in two tabs, with 20 titles per page through
 * CommonPagerParts. Start fetches the full list once and splits it by rankingType into entries 0
 * and 1 of titleListDic. The type 1 entries are sorted by objectId. Tab switches and pager arrows
 * only re-slice these cached lists, so no further requests are made. The transition-in waits until
 * the first page has been drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Common;
using Alice.Data.GvgEvent;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgEvent;
using Alice.Manager;
using Alice.Net.Http.GvgEvent;
using Alice.View.Common;
using Alice.View.GvgEvent;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.Controller.GvgEvent
{
    public class GvgEventTitleController :
        BaseController,
        IEventSystemHandler,
        IPagerEventHandler
    {
        /// <summary>
        /// This is the page size passed to InitPager. For example, 45 titles give pages of 20, 20
        /// and 5.
        /// </summary>
        const int maxPerPage = 20;

        [SerializeField]
        GvgEventTitleMenuButtonView gvgEventTitleMenuButtonView;

        [SerializeField]
        GvgEventTitleView gvgEventTitleView;

        [SerializeField]
        CommonPagerParts commonPagerParts;

        /// <summary>
        /// The keys are the rankingType values 0 and 1. Lookups index this with (int)TitleType, so
        /// only tabs whose enum value is 0 or 1 find a list.
        /// </summary>
        Dictionary<int, List<GvgUltimateRankingRewardMstList>> titleListDic = new Dictionary<int, List<GvgUltimateRankingRewardMstList>>();

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        GvgEventTitleType TitleType { get; set; }

        void Awake()
        {
            ViewBackType = BackType.NoChange;
            base.Awake();
        }

        // コルーチン開始
        IEnumerator Start()
        {
            TitleType = GvgEventTitleType.Total;

            gvgEventTitleMenuButtonView.SetMenuButton(TitleType);

            gvgEventTitleView.SetGvgEventTitleType(TitleType);

            bool isEndGetData = false;

            StartCoroutine(GetGvgEventTitleList(titleList => {
                // Type 0 titles keep the order in which the server returned them.
                titleListDic.Add(0, titleList.Where(x => x.rankingType == 0).ToList());

                var tmpList = titleList.Where(x => x.rankingType == 1).ToList();

                var replaceList = new List<GvgUltimateRankingRewardMstList>();
                // Type 1 titles are copied in ascending objectId order; for example, ids 30, 10
                // and 20 are stored as 10, 20, 30.
                foreach(var item in tmpList.OrderBy(x => x.objectId))
                {
                    replaceList.Add(item);
                }

                titleListDic.Add(1, replaceList);

                // The pager is set up over the current tab's list, which is Total at start, and
                // the entries it returns are handed to the view.
                var titleListForTotal = commonPagerParts.InitPager<GvgUltimateRankingRewardMstList>(maxPerPage, titleListDic[(int)TitleType]);

                gvgEventTitleView.SetGvgEventTitleView(titleListForTotal);

                isEndGetData = true;
            }));

            yield return new WaitUntil(() => isEndGetData);

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        // ボタンクリック
        public void OnTabButtonClicked(int gvgEventTitleType)
        {
            TitleType = (GvgEventTitleType)gvgEventTitleType;

            gvgEventTitleMenuButtonView.SetMenuButton((GvgEventTitleType)gvgEventTitleType);

            gvgEventTitleView.SetGvgEventTitleType((GvgEventTitleType)gvgEventTitleType);

            // The pager is rebuilt over the newly selected tab's list, so each tab starts from its
            // own paging.
            var titleListForTotal = commonPagerParts.RefreshPager<GvgUltimateRankingRewardMstList>(titleListDic[(int)TitleType]);

            gvgEventTitleView.SetGvgEventTitleView(titleListForTotal);
        }

        // 称号一覧取得
        IEnumerator GetGvgEventTitleList(Action<List<GvgUltimateRankingRewardMstList>> callback)
        {
            GvgUltimateRankingRewardMstList[] titleList = null;
            // There is no error handler, so titleList is set only by a successful response. Until
            // then, the WaitUntil below keeps the callback, and with it Start's transition, from
            // running.
            GvgEventApi.GetGvgEventTitleList(response =>
            {
                titleList = response.gvgEventTitleList;
            },
            null);

            yield return new WaitUntil(() => titleList != null);

            callback.Invoke(titleList.ToList());
        }

        // Pager前ページ
        public void OnPagerPrevArrowClicked()
        {
            // Each arrow resets the scroll position and then asks the pager for the adjacent page
            // of the current tab's cached list.
            gvgEventTitleView.ResetScrollViewPosition(TitleType);

            var titleTotalList = commonPagerParts.OnSetCommonPagerPrevArrowButton<GvgUltimateRankingRewardMstList>(titleListDic[(int)TitleType]);

            gvgEventTitleView.SetGvgEventTitleView(titleTotalList);
        }

        // Pager次ページ
        public void OnPagerNextArrowClicked()
        {
            gvgEventTitleView.ResetScrollViewPosition(TitleType);

            var titleTotalList = commonPagerParts.OnSetCommonPagerNextArrowButton<GvgUltimateRankingRewardMstList>(titleListDic[(int)TitleType]);

            gvgEventTitleView.SetGvgEventTitleView(titleTotalList);
        }
    }
}
