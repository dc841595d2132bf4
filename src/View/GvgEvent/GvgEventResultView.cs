/*
 * Top-level result panel for the preliminary phase. While results are still being calculated it
 * only shows an in-progress image. Once they are done, it shows the data view with the preliminary
 * layout and then fills the next-battle date view.
 */
using System;
using Alice.Model.GvgEvent;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	public class GvgEventResultView : MonoBehaviour
	{
		[SerializeField]
		GvgEventResultDataView gvgEventResultDataView;

		[SerializeField]
		GvgEventNextPreBattleDateView gvgEventNextPreBattleDateView;

		[SerializeField]
		Image guildResultInProgressImage; //ギルド場所結果計算中のイメージオブジェクト

		public void SetUI(GvgEventRankingDataModel gvgEventRankingDataModel, GvgEventSelectionScheduleModel gvgEventNextSelectionScheduleModel, DateTime rankConfirmDate, int selectedGuildNum, bool isCalculateFinished, bool isLastDay, DateTime preliminaryBattleEndDate)
		{
			Debug.Log("GvgEventResultView::SetUI");

			// Returns before the data and date views are touched, so they keep their previous
			// state.
			if (!isCalculateFinished)
			{
				guildResultInProgressImage.gameObject.SetActive(true);
				return;
			}

			gvgEventResultDataView.gameObject.SetActive(true);
			// The data view is activated first and then filled, including the last-day handling.
			gvgEventResultDataView.SetPreliminaryBattleUI(gvgEventRankingDataModel, gvgEventNextSelectionScheduleModel, rankConfirmDate, selectedGuildNum, isLastDay);

			// Receives the next schedule together with the preliminary end date.
			gvgEventNextPreBattleDateView.SetUI(gvgEventNextSelectionScheduleModel, preliminaryBattleEndDate);
		}
	}
}
