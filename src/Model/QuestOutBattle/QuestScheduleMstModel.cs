/*
 * Wraps one quest schedule master record, exposing its fields as typed values. It combines the
 * record's dates and times into start and end moments, and derives the remaining time and its
 * display text from the current server time.
 */
using System;
using Alice.Data.Mst;
using Aries.Http.Util;
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
	public class QuestScheduleMstModel
	{
		QuestScheduleMstRecord questScheduleMstRecord;
	
		public QuestScheduleMstModel(QuestScheduleMstRecord questScheduleMstRecord)
		{
			this.questScheduleMstRecord = questScheduleMstRecord;
		}

		public int QuestScheduleMstId
		{
			get
			{
				return questScheduleMstRecord.questScheduleMstId;
			}
		}

		public int QuestAreaMstId
		{
			get
			{
				return questScheduleMstRecord.questAreaMstId;
			}
		}

		public int Priority
		{
			get
			{
				return questScheduleMstRecord.priority;
			}
		}
		
		public QuestEventType Type
		{
			get
			{
				// The stored integer is cast directly to QuestEventType.
				return (QuestEventType)questScheduleMstRecord.type;
			}
		}
		
		public int DayOfWeek
		{
			get
			{
				return questScheduleMstRecord.dayOfWeek;
			}
		}
		
		public DateTime StartDate
		{
			get
			{
				return questScheduleMstRecord.startDate;
			}
		}
		
		public DateTime EndDate
		{
			get
			{
				return questScheduleMstRecord.endDate;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return questScheduleMstRecord.startTime;
			}
		}
		
		public DateTime EndTime
		{
			get
			{
				return questScheduleMstRecord.endTime;
			}
		}

		public DateTime EverydayStartTime
		{
			get
			{
				return questScheduleMstRecord.everydayStartTime;
			}
		}
		
		public DateTime EverydayEndTime
		{
			get
			{
				return questScheduleMstRecord.everydayEndTime;
			}
		}
		
		public string AssetBundleName
		{
			get
			{
				return questScheduleMstRecord.assetBundleName;
			}
		}
		
		public string ResourceName
		{
			get
			{
				return questScheduleMstRecord.resourceName;
			}
		}
		
		public DateTime CreatedTime
		{
			get
			{
				return questScheduleMstRecord.createdTime;
			}
		}

		public int announceMstId
		{
			get
			{
				return questScheduleMstRecord.announceMstId;
			}
		}

		/// <summary>
		/// Period events take the time of day from StartTime; every other type takes it from
		/// EverydayStartTime. The date part always comes from StartDate.
		/// </summary>
		public DateTime EventStartTime{
			get{
				if(this.Type == QuestEventType.Period){
					return AddDateTime(this.StartDate,this.StartTime);
				}
				return AddDateTime(this.StartDate,this.EverydayStartTime);
			}
		}

		public DateTime EventEndTime{
			get{
				if(this.Type == QuestEventType.Period){
					return AddDateTime(this.EndDate,this.EndTime);
				}
				return AddDateTime(this.EndDate,this.EverydayEndTime);
			}
		}

		public bool IsEnd{
			get{
				// A remaining time of zero or less counts as ended.
				return this.RemainTimeSpan.TotalSeconds <= 0;
			}
		}

		public TimeSpan RemainTimeSpan{
			get{
				// Each access reads the server clock again, so two reads in one frame can differ
				// slightly.
				var now = ServerTime.Now;
				// Today's date combined with EverydayEndTime's hour, minute and second. For Daily
				// and DayOfTheWeek the span therefore goes negative once today's end time has
				// passed, whatever EndDate says.
				var everydayEndTime = new DateTime(now.Year,now.Month,now.Day,this.EverydayEndTime.Hour,this.EverydayEndTime.Minute,this.EverydayEndTime.Second);
				switch(this.Type){
					case QuestEventType.Daily:
						return everydayEndTime - now;
					case QuestEventType.DayOfTheWeek:
						return everydayEndTime - now;
					default:
						// Period and any other type count down to EventEndTime instead.
						return this.EventEndTime - now;
				}
			}
		}

		public string RemainTimeText{
			get{
				// The checks run from largest unit to smallest. Example: 2 days 5 hours has
				// TotalDays of about 2.2, so it shows the day text with Days = 2. A span of 90
				// minutes shows the hour text with Hours = 1.
				if(this.RemainTimeSpan.TotalDays >= 365){
					return QuestOutBattleDefine.eventRemainTimeWhenOverOneYearText;
				}

				if(this.RemainTimeSpan.TotalDays >= 1){
					return string.Format(QuestOutBattleDefine.eventRemainTimeWhenOverOneDayText,this.RemainTimeSpan.Days);
				}

				if(this.RemainTimeSpan.TotalHours >= 1){
					return string.Format(QuestOutBattleDefine.eventRemainTimeWhenOverOneHourText,this.RemainTimeSpan.Hours);
				}

				if(this.RemainTimeSpan.TotalMinutes >= 1){
					return string.Format(QuestOutBattleDefine.eventRemainTimeWhenOverOneMiniteText,this.RemainTimeSpan.Minutes);
				}

				// Also reached for zero or negative spans.
				return QuestOutBattleDefine.eventRemainTimeWhenunderOneMiniteText;
			}
		}

		/// <summary>
		/// Takes the year, month and day from date and the hour, minute and second from time.
		/// Milliseconds are dropped. Example: date D at 00:00 and time 23:59:30 give D at 23:59:30.
		/// </summary>
		private DateTime AddDateTime(DateTime date,DateTime time){
			return new DateTime(date.Year,date.Month,date.Day,time.Hour,time.Minute,time.Second);
		}
	}
}
