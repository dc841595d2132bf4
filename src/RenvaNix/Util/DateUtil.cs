using System;
using Aries.Http.Util;

namespace RenvaNix.Util
{
	/// <summary>
	/// Date helpers. "Now" is the server time (ServerTime.Now).
	/// </summary>
	public static class DateUtil
	{
		public const string DateFormat = "yyyy/MM/dd";
		public const string FullDateFormat = "yyyy年MM月dd日";
		public const string TimeFormat = "HH:mm";

		/// <summary>
		/// End times at or beyond this year stand for "no end".
		/// </summary>
		private const int InfiniteYear = 2099;

		private static readonly string[] japaneseDays = { "日", "月", "火", "水", "木", "金", "土" };

		private static DateTime Now
		{
			get { return ServerTime.Now; }
		}

		/// <summary>
		/// True when now is between start and end (inclusive).
		/// </summary>
		public static bool AreBothDatesValid(DateTime startTime, DateTime endTime)
		{
			var now = Now;
			return startTime <= now && now <= endTime;
		}

		public static bool IsPastDate(this DateTime dateTime)
		{
			return dateTime < Now;
		}

		public static bool IsFutureDate(this DateTime dateTime)
		{
			return Now < dateTime;
		}

		public static bool IsToday(this DateTime dateTime)
		{
			return dateTime.Date == Now.Date;
		}

		public static bool IsThisMonth(this DateTime dateTime)
		{
			var now = Now;
			return dateTime.Year == now.Year && dateTime.Month == now.Month;
		}

		/// <summary>
		/// True for the start of Unix time (1970-01-01, in any time zone), which the server sends
		/// for "not set".
		/// </summary>
		public static bool IsEpochStart(this DateTime dateTime)
		{
			return dateTime < new DateTime(1970, 1, 2);
		}

		public static bool IsInfinite(this DateTime dateTime)
		{
			return dateTime.Year >= InfiniteYear;
		}

		/// <summary>
		/// Whole days from now until the date (0 when it has passed).
		/// </summary>
		public static int GetRemainingDaysLeft(this DateTime dateTime)
		{
			var span = dateTime - Now;
			return span.Ticks <= 0 ? 0 : (int)span.TotalDays;
		}

		/// <summary>
		/// Whole seconds from now until the date (0 when it has passed).
		/// </summary>
		public static int GetRemainingSecondsLeft(this DateTime dateTime)
		{
			var span = dateTime - Now;
			return span.Ticks <= 0 ? 0 : (int)span.TotalSeconds;
		}

		public static TimeSpan GetElapsedTimeSince(this DateTime dateTime)
		{
			return Now - dateTime;
		}

		public static double ConvertElapsedTimeInDays(TimeSpan elapsed)
		{
			return elapsed.TotalDays;
		}

		public static long DateTimeToUnixTime(this DateTime dateTime)
		{
			return new DateTimeOffset(dateTime).ToUnixTimeSeconds();
		}

		/// <summary>
		/// The weekday as one Japanese character (日, 月, ...).
		/// </summary>
		public static string GetJapaneseLanguageDay(this DateTime dateTime)
		{
			return japaneseDays[(int)dateTime.DayOfWeek];
		}
	}
}
