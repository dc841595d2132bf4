/*
 * Holds a campaign row for one stage, with a date range, a daily start and end time held as
 * DateTime, a dayOfWeek int, and a campaign type with its value.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestCampaignMstRecord : CachedRecordBase
	{
		public int questCampaignMstId { get; set; }

		public int questStageMstId { get; set; }

		public int dayOfWeek { get; set; }

		public DateTime startDate { get; set; }

		public DateTime endDate { get; set; }

		public DateTime everydayStartTime { get; set; }

		public DateTime everydayEndTime { get; set; }

		public int campaignType { get; set; }

		public int campaignValue { get; set; }

		public DateTime createdTime { get; set; }
	}
}
