/*
 * Entry restriction whose message shows a start time, split from the digits of a long value.
 */
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
	/// <summary>
	/// 開始時間より参照できるかによる入場制限モデル
	/// </summary>
	public class QuestStartTimePossibleStageModel : QuestBaseInPossibleStageModel
	{
		public QuestStartTimePossibleStageModel(long startTime)
		{
			// The decimal digits are read as four for the year, then two each for month, day,
			// hour, minute and second. A value with fewer than 14 digits makes Substring throw.
			var startTimeStr = startTime.ToString();
			var year = startTimeStr.Substring(0, 4);
			var month = startTimeStr.Substring(4, 2);
			var day = startTimeStr.Substring(6, 2);
			var hour = startTimeStr.Substring(8, 2);
			var minute = startTimeStr.Substring(10, 2);
			var second = startTimeStr.Substring(12, 2);
			// Parsing drops leading zeros, so the digits 05 become 5 before formatting.
			var yearInt = int.Parse(year);
			var monthInt = int.Parse(month);
			var dayInt = int.Parse(day);
			var hourInt = int.Parse(hour);
			var minuteInt = int.Parse(minute);
			var secondInt = int.Parse(second);
			message = string.Format(QuestOutBattleDefine.joinNotTextNotStartTime, yearInt, monthInt, dayInt, hourInt, minuteInt, secondInt);
		}
		
		public override string Message
		{
			get
			{
				return message;
			}
		}
	}
}
