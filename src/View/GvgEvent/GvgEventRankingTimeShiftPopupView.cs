/*
 * Popup that lets the player pick a ranking time slot. Show takes an InitialData and turns on one
 * of two sorting views, either the top-class view or the self-ranking view. It passes that view
 * its default slot, and in self mode also the guild's own slot and its label, before the popup is
 * displayed.
 */
using System;
using Alice.View.Common;
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	public class GvgEventRankingTimeShiftPopupView : PopupView
	{
		/// <summary>
		/// Settings for Show: which sorting view to use, the slot to preselect, and the guild's own
		/// slot for self mode.
		/// </summary>
		public class InitialData
        {
			public bool isSelfRanking;
			public GvgEventRankingTimeShiftType defaultType;
			public GvgEventRankingTimeShiftType selfRankingTime;

			public InitialData(bool isSelfRanking, GvgEventRankingTimeShiftType selfRankingTime = GvgEventRankingTimeShiftType.Time_21_00, GvgEventRankingTimeShiftType defaultType = GvgEventRankingTimeShiftType.Time_Overall)
            {
				this.isSelfRanking = isSelfRanking;
				this.selfRankingTime = selfRankingTime;
				this.defaultType = defaultType;
            }

        }

		[SerializeField]
		GvgEventRankingTimeShiftSortingView topClassRankingParts;

		[SerializeField]
		GvgEventRankingTimeShiftSortingView selfRankingParts;

		InitialData initData;

		/// <summary>
		/// Labels indexed by the integer value of GvgEventRankingTimeShiftType, so their order must
		/// match the enum's numbering.
		/// </summary>
		private readonly string[] timeShiftString = { "綜合", "8:00", "12:30", "18:00", "19:00", "20:00", "21:00", "22:00", "23:00"};

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// With null data the popup is not shown.
			if (data == null)
            {
				return;
            }

			initData = data as InitialData;
			// Exactly one of the two sorting views is active, chosen by isSelfRanking.
			topClassRankingParts.gameObject.SetActive(!initData.isSelfRanking);
			selfRankingParts.gameObject.SetActive(initData.isSelfRanking);

			if (initData.isSelfRanking)
            {
				selfRankingParts.DefaultState = initData.defaultType;
				// In self mode the guild's own slot replaces the type and label of that view's
				// first button.
				selfRankingParts.SetSelfRankingTime(initData.selfRankingTime, timeShiftString[(int)initData.selfRankingTime]);
            }
			else
            {
				topClassRankingParts.DefaultState = initData.defaultType;
			}

			DoShow(container, action);

		}
    }
}
