/*
 * Drives the guild-versus-guild event top screen. SetUI reads the event state from the top model
 * and calls one of three setup methods. Each of them activates one of the pre-event,
 * preliminary-battle and final-battle sub-views and hides the other two. Inside each method the
 * layout depends on three checks: whether the guild feature is released for the player, whether
 * the player belongs to a guild, and the entry status. The schedule dates from the model are
 * passed down to the chosen sub-view. The ranking, battle-list and result buttons are switched on
 * according to the phase. A flag kept in a repository singleton decides whether the result button
 * gets a new badge.
 */
using System;
using Aries.Common;
using Alice.EventHandler.GvgEvent;
using Alice.Model.Guild;
using Alice.Model.GvgEvent;
using Alice.View.Common;
using Alice.View.GvgEvent;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルド対抗戦TOP画面を表示するビュー
    /// </summary>
    public class GvgEventTopView : MonoBehaviour
    {
        /// <summary>
        /// Sub-view for the Entry and EntryExpired states; SetEntryUI is the only method that
        /// activates it.
        /// </summary>
        [SerializeField] private GvgEventTopPreEventView gvgEventTopPreEventView;
        [SerializeField] private GvgEventTopPreliminaryBattleView gvgEventTopPreliminaryBattleView;
        [SerializeField] private GvgEventTopFinalBattleView gvgEventTopFinalBattleView;
        [SerializeField] private GvgEventBackgroundView gvgEventBackgroundView;

        [SerializeField] private Button gvgEventTitleListButton;
        [SerializeField] private Button gvgEventRewardListButton;
        /// <summary>
        /// The live ranking button and its greyed-out image; during the preliminary battle
        /// SetPreliminaryBattleUI turns on one of them.
        /// </summary>
        [SerializeField] private Button gvgEventRankingButton;
        [SerializeField] private Image gvgEventRankingOffButton;
        /// <summary>
        /// Both fields use the same button type. The first is shown before and after the final
        /// battle. The second appears only in the Result state, where it can also carry a new
        /// badge.
        /// </summary>
        [SerializeField] private GvgEventBattleListButton gvgEventBattleListButton;
        [SerializeField] private GvgEventBattleListButton gvgEventResultButton;

        public void SetUI(
            GvgEventTopModel gvgEventTopModel,
            GuildModel ownGuildModel,
            bool hasGuildReleased,
            Action errorCallback
        )
        {
            // Entry and EntryExpired share one layout. The two preliminary states differ only in
            // the isLastDay flag. The three final-phase states pass the state on so that
            // SetUltimateBattleUI can branch further. A state that matches no case changes nothing
            // on screen.
            switch (gvgEventTopModel.EventStateType)
            {
                case GvgEventStateType.Entry:
                case GvgEventStateType.EntryExpired:
                    SetEntryUI(gvgEventTopModel, ownGuildModel, hasGuildReleased, errorCallback);
                    break;
                case GvgEventStateType.PreliminaryBattle:
                    SetPreliminaryBattleUI(gvgEventTopModel, ownGuildModel, hasGuildReleased, false, errorCallback);
                    break;
                case GvgEventStateType.PreliminaryBattleLastDay:
                    SetPreliminaryBattleUI(gvgEventTopModel, ownGuildModel, hasGuildReleased, true, errorCallback);
                    break;
                case GvgEventStateType.BeforeUltimateBattle:
                case GvgEventStateType.AfterUltimateBattle:
                case GvgEventStateType.Result:
                    SetUltimateBattleUI(gvgEventTopModel, ownGuildModel, hasGuildReleased, gvgEventTopModel.EventStateType, errorCallback);
                    break;
            }
        }

        /// <summary>
        /// The checks run in order, so an unreleased guild feature takes precedence over not being
        /// in a guild. Only a player who is in a guild gets the entry status, the authority flag
        /// and the first timetable. ownGuildModel is read only after hasGuildReleased is known to
        /// be true.
        /// </summary>
        private void SetEntryUI(GvgEventTopModel gvgEventTopModel, GuildModel ownGuildModel, bool hasGuildReleased, Action errorCallback)
        {
            gvgEventTopPreEventView.gameObject.SetActive(true);
            gvgEventTopPreliminaryBattleView.gameObject.SetActive(false);
            gvgEventTopFinalBattleView.gameObject.SetActive(false);
         
            // Guild feature not released for the player: only the schedule dates and the state are
            // shown.
            if (!hasGuildReleased)
            {
                gvgEventTopPreEventView.SetUIForEntryGuildNotOpen(
                    gvgEventTopModel.EventStateType,
                    gvgEventTopModel.GvgEventScheduleDataModel.NoticeStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.NoticeEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleEndDate
                );
            }
            else if (!ownGuildModel.IsAffiliation)
            {
                gvgEventTopPreEventView.SetUIForEntryGuildNotJoin(
                    gvgEventTopModel.EventStateType,
                    gvgEventTopModel.GvgEventScheduleDataModel.NoticeStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.NoticeEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleEndDate
                );
            }
            else
            {
                // Reached only for a player in a guild, so the guild model's first timetable is
                // available to show alongside the entry status.
                var timetable = ownGuildModel.GetGvgFirstTimetable();
                
                gvgEventTopPreEventView.SetUIForEntryGuild(
                    gvgEventTopModel.EventStateType,
                    gvgEventTopModel.EntryStatus,
                    ownGuildModel.HaveAuthority,
                    timetable,
                    gvgEventTopModel.GvgEventScheduleDataModel.NoticeStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.NoticeEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleEndDate
                );
            }
        }

        private void SetPreliminaryBattleUI(GvgEventTopModel gvgEventTopModel, GuildModel ownGuildModel, bool hasGuildReleased, bool isLastDay, Action errorCallback)
        {
            gvgEventTopPreEventView.gameObject.SetActive(false);
            gvgEventTopPreliminaryBattleView.gameObject.SetActive(true);
            gvgEventTopFinalBattleView.gameObject.SetActive(false);
            // Ranking visibility: on the last day, or when the schedule says today has no ranking
            // display, the off image is activated; otherwise the live button is activated. Neither
            // one is switched off here.
            if (isLastDay)
            {
                gvgEventRankingOffButton.gameObject.SetActive(true);
            }
            else if (gvgEventTopModel.GvgEventScheduleDataModel.IsTodayRankingDisplay())
            {
                gvgEventRankingButton.gameObject.SetActive(true);
            }
            else
            {
                gvgEventRankingOffButton.gameObject.SetActive(true);
            }

            // Any one of the three conditions falls back to the not-entry layout: feature not
            // released, no guild, or the guild did not enter. Because of short-circuit evaluation,
            // ownGuildModel is only dereferenced when hasGuildReleased is true.
            if (!hasGuildReleased || !ownGuildModel.IsAffiliation || gvgEventTopModel.EntryStatus == GvgEventEntryStatus.NotEntry)
            {
                gvgEventTopPreliminaryBattleView.SetUIForNotEntry(
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleEndDate,
                    isLastDay
                );
            }
            else
            {
                // Logs the calculation-finished flag, which is also passed as the last argument
                // below.
                Debug.Log(gvgEventTopModel.IsCalculateFinished);
                // The second-to-last date is the day before the final battle starts, derived with
                // AddDays(-1), which keeps the time of day. For example, a start at 10:00 on day
                // 20 gives 10:00 on day 19.
                gvgEventTopPreliminaryBattleView.SetUIForPreliminaryBattle(
                    gvgEventTopModel.EventStateType,
                    gvgEventTopModel.RankingDataModel,
                    gvgEventTopModel.SelectedGuildNum,
                    gvgEventTopModel.NextSelectionScheduleModel,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.SelectionEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleStartDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleEndDate,
                    gvgEventTopModel.GvgEventScheduleDataModel.UltimateBattleStartDate.AddDays(-1),
                    gvgEventTopModel.IsCalculateFinished
                );
            }
        }

        /// <summary>
        /// Handles BeforeUltimateBattle, AfterUltimateBattle and Result. SetUI passes the model's
        /// own state as gvgEventStateType, and that value picks both the list button and the
        /// final-view layout.
        /// </summary>
        private void SetUltimateBattleUI(GvgEventTopModel gvgEventTopModel, GuildModel ownGuildModel, bool hasGuildReleased, GvgEventStateType gvgEventStateType, Action errorCallback)
        {
            Debug.Log("SetUltimateBattleUI");
            gvgEventTopPreEventView.gameObject.SetActive(false);
            gvgEventTopPreliminaryBattleView.gameObject.SetActive(false);
            gvgEventTopFinalBattleView.gameObject.SetActive(true);
            // The battle list button is shown before and after the battle; in Result the result
            // button is shown instead.
            if (gvgEventStateType == GvgEventStateType.BeforeUltimateBattle || gvgEventStateType == GvgEventStateType.AfterUltimateBattle)
            {
                gvgEventBattleListButton.gameObject.SetActive(true);
            }
            else
            {
                gvgEventResultButton.gameObject.SetActive(true);

                // The repository answers whether the final-battle result button has been clicked.
                // Until it has, the button gets a new badge; the badge is only turned on here,
                // never off.
                var buttonClicked = AriesSingleton<GvgEventTopModelRepository>.Instance.GetUltimateBattleResultButtonClicked();
                if (!buttonClicked)
                {
                    gvgEventResultButton.ActivateNewBadge();
                }
            }

            // Branch order matters. The not-entry check comes first, then the check for not
            // qualifying for the final. Only qualified guilds reach the tallying, result or
            // pre-battle layouts. As above, ownGuildModel is read only when hasGuildReleased is
            // true.
            if (!hasGuildReleased || !ownGuildModel.IsAffiliation || gvgEventTopModel.EntryStatus == GvgEventEntryStatus.NotEntry)
            {
                Debug.Log("ギルド未開放 or ギルド未所属 or 所属しているがエントリーしていない");
                gvgEventTopFinalBattleView.SetUIForNotEntry(
                    gvgEventTopModel.GvgEventScheduleDataModel,
                    gvgEventStateType == GvgEventStateType.Result,
                    gvgEventTopModel.SelectedGuildNum
                );
            }
            else if (!gvgEventTopModel.SelectionScheduleModel.IsUltimateBattle)
            {
                // The guild entered, but the selection schedule does not mark it for the final
                // battle.
                Debug.Log("エントリーしていたが、圏外で出場できない");
                gvgEventTopFinalBattleView.SetUIForNoChance(
                    gvgEventTopModel.GvgEventScheduleDataModel,
                    gvgEventTopModel.RankingDataModel,
                    gvgEventTopModel.SelectedGuildNum,
                    gvgEventStateType == GvgEventStateType.Result
                );
            }
            else if (gvgEventStateType == GvgEventStateType.AfterUltimateBattle)
            {
                // After the final battle and before the result is out: the ranking is being
                // tallied.
                Debug.Log("本戦集計中");
                gvgEventTopFinalBattleView.SetUIForCollection(
                    gvgEventTopModel.GvgEventScheduleDataModel, 
                    gvgEventTopModel.RankingDataModel
                );
            }
            else if (gvgEventStateType == GvgEventStateType.Result)
            {
                // Result layout for a qualified guild. It also receives the selection schedule and
                // the player's own guild id.
                gvgEventTopFinalBattleView.SetUIForResult(
                    gvgEventTopModel.GvgEventScheduleDataModel, 
                    gvgEventTopModel.RankingDataModel, 
                    gvgEventTopModel.SelectedGuildNum,
                    gvgEventTopModel.SelectionScheduleModel,
                    ownGuildModel.GuildDataModel.GuildDataId
                );
            }
            else
            {
                // The only remaining case: BeforeUltimateBattle for a guild that qualified.
                gvgEventTopFinalBattleView.SetUI(gvgEventTopModel.GvgEventScheduleDataModel, gvgEventTopModel.RankingDataModel, gvgEventTopModel.SelectedGuildNum);
            }
        }
    }
}
