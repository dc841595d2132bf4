/*
 * Wraps the stored GvG settings. The constructor copies the timetable array into a list and
 * precomputes one "HH:mm" start-time string per entry, so both stay fixed for the life of the
 * model.
 */
namespace Alice.Model.Config
{
	using System.Collections.Generic;
	using Aries.Common;
	using Alice.Data.Gvg;

	public class GvgConfigFactory : AriesSingleton<GvgConfigFactory> 
	{
		public GvgConfigModel Create(GvgConfigValue gvgConfigValue)
		{
			return new GvgConfigModel(gvgConfigValue);
		}
	}

	public class GvgConfigModel
	{
		private GvgConfigValue gvgConfigValue;

		public GvgConfigModel(GvgConfigValue gvgConfigValue)
		{
			this.gvgConfigValue = gvgConfigValue;
			GvgTimetable = new List<GvgTimetable>(gvgConfigValue.timetable);
			GvgTimeTableStringList = ConvertGvgTimeTableToString(GvgTimetable);
		}

		public List<GvgTimetable> GvgTimetable{ get; private set; }

		public int BattleWaitTime
		{ 
			get
			{
				return gvgConfigValue.battleWaitTime; 
			}
		}

		public List<string> GvgTimeTableStringList {private set; get;}

		public GvgTimetable GetGvgTimetable(int index)
		{
			// Reads the stored array, not the list copy. A null entry yields an empty
			// GvgTimetable, while an index out of range throws.
			return gvgConfigValue.timetable[index] == null ? new GvgTimetable() : gvgConfigValue.timetable[index];
		}

		private List<string> ConvertGvgTimeTableToString(List<GvgTimetable> GvgTimetable)
		{
			List<string> result = new List<string>();
			foreach (var timeTable in GvgTimetable)
			{

				// A null entry is formatted from a new GvgTimetable's start time, so the string
				// list keeps one item per timetable slot.
				string timeTableString = (timeTable ?? new GvgTimetable()).battleStartTime.ToString("HH:mm");
				result.Add(timeTableString);
			}
			return result;
		}
	}
}
