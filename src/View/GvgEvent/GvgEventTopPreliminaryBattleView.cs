/*
 * Lays out the preliminary battle section of the event top screen. SetUIForNotEntry writes the
 * preliminary and final schedule and shows the not-joined view, switching it to a last-day message
 * on the final day. SetUIForPreliminaryBattle writes the same schedule, shows the header, and
 * passes the ranking, the next selection schedule and the calculation state to the result view.
 */
using System;
using UnityEngine;
using Alice.Model.GvgEvent;

namespace Alice.View.GvgEvent
{
    public class GvgEventTopPreliminaryBattleView : MonoBehaviour
    {
        [SerializeField]
        GameObject gvgEventTopHeaderParts;

        [SerializeField]
        GvgEventScheduleView gvgEventScheduleView;

        [SerializeField]
        GvgEventNextPreBattleDateView gvgEventNextPreBattleDateView;

        [SerializeField]
        GvgEventResultView gvgEventResultView;

        [SerializeField]
        GvgEventGuildNotJoinView gvgEventGuildNotJoinView;

        /// <summary>
        /// 予戦演習期間 未申請（最終日含む）
        /// </summary>
        /// <param name="isLastDay">最終日？</param>
        public void SetUIForNotEntry(DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate, bool isLastDay)
        {
            UnityEngine.Debug.Log("SetUIForNotEntry");

            gvgEventScheduleView.SetScheduleForPreliminaryBattle(preliminaryBattleStartDate, preliminaryBattleEndDate, ultimateBattleStartDate, ultimateBattleEndDate);

            if (isLastDay)
            {
                // The date passed is exactly one day before the final battle start, so a start on
                // day N at 20:00 gives day N-1 at 20:00.
                gvgEventGuildNotJoinView.SetUIForLastDay(ultimateBattleStartDate.AddDays(-1));
            }
            else
            {
                gvgEventGuildNotJoinView.SetUI();
            }

            // Both branches share this activation, so the view is filled before it is turned on.
            gvgEventGuildNotJoinView.gameObject.SetActive(true);
        }

        /// <summary>
        /// 予戦演習期間 参加表明済み
        /// </summary>
        public void SetUIForPreliminaryBattle(GvgEventStateType stateType, GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum, GvgEventSelectionScheduleModel gvgEventNextSelectionScheduleModel, DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate, DateTime dispRankingStartDate, bool isCalculateFinished)
        {
            gvgEventTopHeaderParts.SetActive(true);

            gvgEventScheduleView.SetScheduleForPreliminaryBattle(preliminaryBattleStartDate, preliminaryBattleEndDate, ultimateBattleStartDate, ultimateBattleEndDate);

            // The last-day flag for the result view comes from the state being
            // PreliminaryBattleLastDay; the preliminary end date is passed along with the ranking
            // display start.
            gvgEventResultView.SetUI(gvgEventRankingDataModel, gvgEventNextSelectionScheduleModel, dispRankingStartDate, selectedGuildNum, isCalculateFinished, (stateType == GvgEventStateType.PreliminaryBattleLastDay), preliminaryBattleEndDate);
            gvgEventResultView.gameObject.SetActive(true);
        }

        /// <summary>
        /// 本戦演習情報
        /// </summary>
        /// <param name="gvgEventTopModel">トップ情報</param>
        public void SetUI(GvgEventTopModel gvgEventTopModel)
        {
        }
    }
}
