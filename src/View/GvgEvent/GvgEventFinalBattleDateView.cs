/*
 * Writes the final battle start time into its text using the ja-JP culture.
 */
using UnityEngine;
using Alice.Model.GvgEvent;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：TOP画面：大競技場[決勝戦日時]表示追加
	/// </summary>
	public class GvgEventFinalBattleDateView : MonoBehaviour
	{
		[SerializeField] private Text finalBattleDateText;

		public void SetUI( GvgEventScheduleDataModel gvgEventScheduleDataModel )
		{
			var japanCulture = new System.Globalization.CultureInfo("ja-JP", false);

			// M and d have no leading zero, ddd gives the Japanese short weekday name, and HH is
			// 24-hour.
			finalBattleDateText.text = gvgEventScheduleDataModel.UltimateBattleStartDate.ToString( "M/d(ddd)  HH:mm", japanCulture );
		}
	}
}
