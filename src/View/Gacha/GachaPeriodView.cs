/*
 * Shows the open period of a gacha series and positions itself by whether the series has an
 * announce URL. SetUI warns when the one-draw and ten-draw masters disagree on start or end time,
 * and stores the series for GachaDetailWebViewButton to read. It then hides the period for an
 * always-on series, or formats start and end with the shared date and time format, and lays out
 * the detail parts.
 */
using Alice.Model.Gacha;
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix;

namespace Alice.View.Gacha
{
	public class GachaPeriodView : MonoBehaviour
	{
		private const string gachaPeriodStr = "期間：{0} ~ {1}";

		[SerializeField]
		private GameObject gachaPeriodParts;

		[SerializeField]
		private Text gachaPeriodText;

		[SerializeField]
		private GameObject gachaDetailParts;

		private GachaSeriesModel gachaSeriesModel;

		/// <summary>
		/// Joins the DateUtil date format and time format with a single space.
		/// </summary>
		private string timeFormat = RenvaNix.Util.DateUtil.DateFormat + " " + RenvaNix.Util.DateUtil.TimeFormat;

		/// <summary>
		/// Group offsets: y -155 without an announce URL and -125 with one; the period parts sit at
		/// (-15, 0) or (-15, -63).
		/// </summary>
		private readonly Vector3 noDetailButtonCasePeriodRateViewGroupVector = new Vector3(0f, -155f, 0f);

		private readonly Vector3 noDetailButtonCasePeriodViewGroupVector = new Vector3(-15f, -0f, 0f);

		private readonly Vector3 noDetailButtonCaseGachaPeriodTextVector = new Vector3(-106.5f, -0f, 0f);

		private readonly Vector3 detailButtonCasePeriodRateViewGroupVector = new Vector3(0f, -125f, 0f);

		private readonly Vector3 detailButtonCasePeriodViewGroupVector = new Vector3(-15f, -63f, 0f);

		public GachaSeriesModel GachaSeriesModel
		{
			get
			{
				return this.gachaSeriesModel;
			}
		}

		public void SetUI(bool isAlways, GachaMstModel oneGachaMstModel, GachaMstModel tenGachaMstModel, GachaSeriesModel gachaSeriesModel)
		{
			// End times are compared only when start times match, and a mismatch only logs; the
			// display always uses the one-draw times.
			if (!DateTime.Equals(oneGachaMstModel.gachaMstRecord.startTime, tenGachaMstModel.gachaMstRecord.startTime))
			{
				Debug.LogWarning("ガチャ開始開催期間は一致していません : " + oneGachaMstModel.gachaMstRecord.startTime + " 対 " + tenGachaMstModel.gachaMstRecord.startTime);
			}
			else if (!DateTime.Equals(oneGachaMstModel.gachaMstRecord.endTime, tenGachaMstModel.gachaMstRecord.endTime))
			{
				Debug.LogWarning("ガチャ終了開催期間は一致していません : " + oneGachaMstModel.gachaMstRecord.endTime + " 対 " + tenGachaMstModel.gachaMstRecord.endTime);
			}
			this.gachaSeriesModel = gachaSeriesModel;
			this.SetTimeUI(isAlways, oneGachaMstModel);
			this.SetDetailUI(gachaSeriesModel);
		}

		private void SetTimeUI(bool isAlways, GachaMstModel oneGachaMstModel)
		{
			if (isAlways)
			{
				this.gachaPeriodParts.SetActive(false);
			}
			else
			{
				string startTimeText = oneGachaMstModel.gachaMstRecord.startTime.ToString(this.timeFormat);
				string endTimeText = oneGachaMstModel.gachaMstRecord.endTime.ToString(this.timeFormat);
				this.gachaPeriodText.text = string.Format("期間：{0} ~ {1}", startTimeText, endTimeText);
				this.gachaPeriodParts.SetActive(true);
			}
		}

		private void SetDetailUI(GachaSeriesModel gachaSeriesModel)
		{
			// Without assigned detail parts, the layout below is skipped and all positions stay as
			// they were.
			if (this.gachaDetailParts == null)
			{
				return;
			}
			bool hasAnnounceUrl = !string.IsNullOrEmpty(gachaSeriesModel.gachaSeriesMstModel.AnnonceUrl());
			this.gachaDetailParts.SetActive(hasAnnounceUrl);
			if (hasAnnounceUrl)
			{
				// With a URL the period text sits at the origin; without one it moves left to x
				// -106.5 and the detail parts are hidden.
				this.gachaPeriodText.rectTransform.localPosition = Vector2.zero;
				base.transform.localPosition = this.detailButtonCasePeriodRateViewGroupVector;
				this.gachaPeriodParts.transform.localPosition = this.detailButtonCasePeriodViewGroupVector;
			}
			else
			{
				this.gachaPeriodText.rectTransform.localPosition = this.noDetailButtonCaseGachaPeriodTextVector;
				base.transform.localPosition = this.noDetailButtonCasePeriodRateViewGroupVector;
				this.gachaPeriodParts.transform.localPosition = this.noDetailButtonCasePeriodViewGroupVector;
			}
		}
	}
}
