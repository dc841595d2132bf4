/*
 * Fills the guild result panel with rank, rank within the time slot, win count and points, for
 * either the preliminary or the final phase. The preliminary path switches between normal parts
 * and last-day parts, and on the last day it hides the ranks behind a placeholder until the
 * confirmation date. The final path shows the data, or a no-entry state when the model is null.
 */
using Alice.Model.GvgEvent;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	public class GvgEventResultDataView : MonoBehaviour
	{
		/// <summary>
		/// The rank number is placed into {0}; the last-day placeholder goes through the same
		/// format.
		/// </summary>
		const string rankingStrFormat = "第{0}名";
		const string preliminaryLastDayRankingStr = "?????";
		const string preliminaryLastDayMessageFormat = "{0}之前無法確認排行榜";

		public const string preliminaryLastDayDateFormat = "MM月dd日";

		public const string preliminaryLastBattleParticipationStr = "出場正賽圈內";

		public const string preliminaryNoLastBattleParticipationStr = "出場正賽還差距{0}名";

		public const string finalBattleNoGuildAffiliationRankingStr = "無";
		public const string finalBattleNoGuildAffiliationMessageStr = "未參加預選";
		public const string finalBattleNoParticipationStr = "出場正賽還差距{0}名";
		public const string finalBattleParticipationStr = "請等候到正賽舉行時間";

		[SerializeField]
		Text guildRankingValueText;

		[SerializeField]
		GameObject gvgEventNoEntryImage;

		[SerializeField]
		Text rankingInBattleTermValueText;

		[SerializeField]
		Text winCountText;

		[SerializeField]
		Text guildPointText;

		[SerializeField]
		Text rankingInBattleTermResultViewText;

		[SerializeField]
		Text lastRankingInBattleTermResultViewText;

		[SerializeField]
		Text lastGvgEventResultViewText;

		[SerializeField]
		GameObject normalViewParts;

		[SerializeField]
		GameObject lastDayViewParts;

		/// <summary>
		/// The next schedule argument is not read here, and the ranking model must not be null
		/// because win count and points are always read from it.
		/// </summary>
		public void SetPreliminaryBattleUI(GvgEventRankingDataModel gvgEventRankingDataModel, GvgEventSelectionScheduleModel gvgEventNextSelectionScheduleModel, DateTime rankConfirmDate, int selectedGuildNum, bool isLastDay)
		{

			guildRankingValueText.gameObject.SetActive(true);
			// The no-entry image is optional in the scene, so it is only touched when it is
			// assigned.
			if (gvgEventNoEntryImage != null)
			{
				gvgEventNoEntryImage.SetActive(false);
			}
			if (isLastDay)
            {
				normalViewParts.SetActive(false);
				lastDayViewParts.SetActive(true);
				// On the last day the real ranks are replaced by the placeholder string.
				guildRankingValueText.text = string.Format(rankingStrFormat, preliminaryLastDayRankingStr);
				lastRankingInBattleTermResultViewText.text = "時間帶個別排行榜" + selectedGuildNum.ToString("#,0") + "名以內可出場正賽";
				// Month and day are written without padding, so March 5 shows as 3月5日.
				lastGvgEventResultViewText.text = "(※" + rankConfirmDate.Month + "月" + rankConfirmDate.Day + "日之前無法確認排行榜)";
				rankingInBattleTermValueText.text = string.Format(rankingStrFormat, preliminaryLastDayRankingStr);
			}
            else
            {
				normalViewParts.SetActive(true);
				lastDayViewParts.SetActive(false);
				// Ranks of 0 or below show "-"; otherwise 1234 becomes 第1,234名.
				guildRankingValueText.text = gvgEventRankingDataModel.Ranking <= 0 ? "-" : string.Format(rankingStrFormat, gvgEventRankingDataModel.Ranking.ToString("#,0"));
				rankingInBattleTermValueText.text = gvgEventRankingDataModel.RankingInBattleTerm <= 0 ? "-" : string.Format(rankingStrFormat, gvgEventRankingDataModel.RankingInBattleTerm.ToString("#,0"));
				rankingInBattleTermResultViewText.text = selectedGuildNum.ToString("#,0") + "名以內可出場正賽";
			}
			// Win count and points are written in both modes, for example 12 wins gives "12勝" and
			// 45000 points gives "45,000pt".
			winCountText.text = gvgEventRankingDataModel.WinPoint.ToString("#,0") + "勝";
			guildPointText.text = gvgEventRankingDataModel.Point.ToString("#,0") + "pt";
		}

		/// <summary>
		/// The qualification line is shown only when a nonzero guild count is passed; with the
		/// default of 0, that line keeps its current state and text.
		/// </summary>
		public void SetFinalBattleUI(GvgEventRankingDataModel gvgEventRankingDataModel, int selectedGuildNum = 0)
		{
			if(selectedGuildNum != 0)
            {
				rankingInBattleTermResultViewText.transform.parent.gameObject.SetActive(true);
				rankingInBattleTermResultViewText.text = selectedGuildNum.ToString("#,0") + "名以內可出場正賽";
			}

			// A null model is treated as not entered: the rank text is hidden, the no-entry image
			// is shown, and the other values are set to "-".
			if (gvgEventRankingDataModel != null)
			{
				guildRankingValueText.text = gvgEventRankingDataModel.Ranking <= 0 ? "-" : string.Format(rankingStrFormat, gvgEventRankingDataModel.Ranking.ToString("#,0"));
				guildRankingValueText.gameObject.SetActive(true);
				if (gvgEventNoEntryImage != null)
				{
					gvgEventNoEntryImage.SetActive(false);
				}
				rankingInBattleTermValueText.text = gvgEventRankingDataModel.RankingInBattleTerm <= 0 ? "-" : string.Format(rankingStrFormat, gvgEventRankingDataModel.RankingInBattleTerm.ToString("#,0"));
				winCountText.text = gvgEventRankingDataModel.WinPoint.ToString("#,0") + "勝";
				guildPointText.text = gvgEventRankingDataModel.Point.ToString("#,0") + "pt";
			}
            else
            {
				guildRankingValueText.gameObject.SetActive(false);
				if (gvgEventNoEntryImage != null)
				{
					gvgEventNoEntryImage.SetActive(true);
				}
				rankingInBattleTermValueText.text = "-";
				winCountText.text = "-";
				guildPointText.text = "-";
			}
        }
	}
}
