/*
 * Lays out the final battle section of the event top screen for each guild state by driving three
 * child views: the date, battle information and result views. Each public method picks the
 * information view's mode and the result view's method for its state, and every method gives the
 * date view the schedule model. The methods differ in what they activate: SetUIForNotEntry and
 * SetUIForNoChance activate nothing, SetUIForCollection only the date view, SetUIForResult all
 * three child views, and SetUI those plus the header.
 */
using UnityEngine;
using Alice.Model.GvgEvent;

namespace Alice.View.GvgEvent
{
    public class GvgEventTopFinalBattleView : MonoBehaviour
    {
        [SerializeField]
        GameObject gvgEventTopHeaderParts;

        [SerializeField]
        GvgEventFinalBattleDateView gvgEventFinalBattleDateView;

        [SerializeField]
        GvgEventBattleInformationView gvgEventBattleInformationView;

        [SerializeField]
        GvgEventFinalBattleResultView gvgEventFinalBattleResultView;

        /// <summary>
        /// 未申請
        /// </summary>
        public void SetUIForNotEntry(GvgEventScheduleDataModel gvgEventScheduleDataModel, bool isUltimateBattleFinished, int selectedGuildNum)
        {
            gvgEventFinalBattleDateView.SetUI(gvgEventScheduleDataModel);

            // A finished final battle shows the finished information in place of the not-entered
            // message; the result view gets the same not-entered call either way.
            if (isUltimateBattleFinished)
            {
                gvgEventBattleInformationView.SetUIForUltimateBattleFinished();
            }
            else
            {
                gvgEventBattleInformationView.SetUIForNotEntry();
            }
            
            gvgEventFinalBattleResultView.SetUIForNotEntry(selectedGuildNum);
        }

        /// <summary>
        /// 出場権なし
        /// </summary>
        public void SetUIForNoChance(GvgEventScheduleDataModel gvgEventScheduleDataModel, GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum, bool isUltimateBattleFinished)
        {
            gvgEventFinalBattleDateView.SetUI(gvgEventScheduleDataModel);
            // Same choice as for guilds that did not enter, but with the no-chance message as the
            // unfinished case.
            if (isUltimateBattleFinished)
            {
                gvgEventBattleInformationView.SetUIForUltimateBattleFinished();
            }
            else
            {
                gvgEventBattleInformationView.SetUIForNoChance();
            }
            
            gvgEventFinalBattleResultView.SetUIForNoChance(gvgEventRankingDataModel, selectedGuildNum);
        }

        /// <summary>
        /// 報酬受取期間
        /// </summary>
        public void SetUIForCollection(GvgEventScheduleDataModel gvgEventScheduleDataModel, GvgEventRankingDataModel gvgEventRankingDataModel)
        {
            gvgEventFinalBattleDateView.gameObject.SetActive(true);
            gvgEventFinalBattleDateView.SetUI(gvgEventScheduleDataModel);

            // No flag is taken here; the information view is always set to its finished mode.
            gvgEventBattleInformationView.SetUIForUltimateBattleFinished();
            
            gvgEventFinalBattleResultView.SetUIForCollection(gvgEventRankingDataModel);
        }

        /// <summary>
        /// 本戦演習日程・結果
        /// </summary>
        public void SetUI(GvgEventScheduleDataModel gvgEventScheduleDataModel, GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum)
        {
            // The information view is set to its final battle mode, and the result view below gets
            // the before-battle layout for the selected guild number.
            gvgEventBattleInformationView.gameObject.SetActive(true);
            gvgEventBattleInformationView.SetUIForUltimateBattle();

            gvgEventFinalBattleDateView.gameObject.SetActive(true);
            gvgEventFinalBattleDateView.SetUI(gvgEventScheduleDataModel);

            gvgEventFinalBattleResultView.gameObject.SetActive(true);
            gvgEventFinalBattleResultView.SetUIBeforeUltimateBattle(gvgEventRankingDataModel, selectedGuildNum);

            // Of the five methods, only this one turns the header on.
            gvgEventTopHeaderParts.SetActive(true);
        }

        /// <summary>
        /// 本戦演習期間（演習結果あり）
        /// </summary>
        public void SetUIForResult(GvgEventScheduleDataModel gvgEventScheduleDataModel, GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum, GvgEventSelectionScheduleModel gvgEventSelectionScheduleModel, int guildDataId)
        {
            gvgEventBattleInformationView.gameObject.SetActive(true);
            // Results exist here, so the information view is set to finished, and the result view
            // below also receives the selection schedule and the guild data id.
            gvgEventBattleInformationView.SetUIForUltimateBattleFinished();

            gvgEventFinalBattleDateView.gameObject.SetActive(true);
            gvgEventFinalBattleDateView.SetUI(gvgEventScheduleDataModel);


            gvgEventFinalBattleResultView.gameObject.SetActive(true);
            gvgEventFinalBattleResultView.SetUIForResult(gvgEventRankingDataModel, selectedGuildNum, gvgEventSelectionScheduleModel, guildDataId);
        }
    }
}
