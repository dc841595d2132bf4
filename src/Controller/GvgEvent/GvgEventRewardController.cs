/*
 * Shows the guild-battle event reward lists. Start loads the reward master data once, fills three
 * scroll views with win-point rewards, ranking rewards and main-battle rewards, and then starts
 * the transition-in. The tab buttons, with indexes 0, 1 and 2, switch which of the three views is
 * active; no further data is loaded.
 */
using System.Collections;
using Alice.Controller.Common;
using Alice.Controller.GvgEvent;
using Alice.EventHandler.Card;
using Alice.Manager;
using Aries.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using Alice.View.GvgEvent;
using Alice.Model.GvgEvent;

namespace Alice.Controller.GvgEvent
{
    public class GvgEventRewardController :
        BaseController,
        IEventSystemHandler,
        ICardViewClickEventHandler
    {
        [SerializeField]
        GvgEventRewardMenuButtonView gvgEventRewardMenuButtonView;

        [SerializeField]
        GvgEventWinPointScrollView gvgEventWinPointScrollView;

        [SerializeField]
        GvgEventRankingScrollView gvgEventRankingScrollView;

        [SerializeField]
        GvgEventMainbattleScrollView gvgEventMainbattleScrollView;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        void Awake()
        {
            ViewBackType = BackType.NoChange;
            base.Awake();
        }

        // コルーチン開始
        IEnumerator Start()
        {
            // Uses the back type held by GvgEventTopController.
            ViewBackType = GvgEventTopController.backType;
            bool isEndGetData = false;

            // The callback sets the flag on both the null and the success path, so the transition
            // always runs after the load returns.
            StartCoroutine(AriesSingleton<GvgEventRewardMstModelRepository>.Instance.GetGvgEventRewardMstModel(res => {
                // A failed request gives null: the screen opens with its lists empty.
                if (res == null)
                {
                    isEndGetData = true;
                    return;
                }

                // Tab 0, the win-point list, is highlighted at start.
                gvgEventRewardMenuButtonView.SetMenuButton(0);

                // Win-point rewards also receive the player's current win point from the ranking
                // data.
                gvgEventWinPointScrollView.SetData(res.GvgEventRankingData.winPoint, res.GvgUltimateWinPointRewardMstList);
                gvgEventWinPointScrollView.SetScrollView();

                gvgEventRankingScrollView.SetData(res.GvgUltimateRankingRewardMstList);
                gvgEventRankingScrollView.SetScrollView();

                gvgEventMainbattleScrollView.SetData(res.GvgUltimateRewardMstList);
                gvgEventMainbattleScrollView.SetScrollView();

                isEndGetData = true;
            }));

            yield return new WaitUntil(() => isEndGetData);

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        // ボタンクリック
        public void OnTabButtonClicked(int gvgEventRewardType)
        {
            gvgEventRewardMenuButtonView.SetMenuButton(gvgEventRewardType);

            // Each index activates exactly one view, and any value other than 0, 1 or 2 hides all
            // three.
            gvgEventWinPointScrollView.gameObject.SetActive(gvgEventRewardType == 0);
            gvgEventRankingScrollView.gameObject.SetActive(gvgEventRewardType == 1);
            gvgEventMainbattleScrollView.gameObject.SetActive(gvgEventRewardType == 2);
        }
    }
}
