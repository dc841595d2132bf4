/*
 * Gives a read-only view of one EventAreaListRecord for an event area. It covers the schedule and
 * area ids, status, campaign flag, counts, remaining time, and the asset bundle, background, queue
 * sheet and queue names. Every property reads the held record at call time, so any later change to
 * that record shows through. If the record is null, each getter fails.
 */
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
	[Dump]
	public class QuestEventAreaDataModel
	{
		private EventAreaListRecord eventAreaListRecord;

		public QuestEventAreaDataModel (EventAreaListRecord eventAreaListRecord)
		{
			this.eventAreaListRecord = eventAreaListRecord;
		}

		public int QuestScheduleMstId {
			get {
				return eventAreaListRecord.questScheduleMstId;
			}
		}

		public int QuestAreaMstId {
			get {
				return eventAreaListRecord.questAreaMstId;
			}
		}

		public int AreaStatus {
			get {
				return eventAreaListRecord.areaStatus;
			}
		}

		public bool QuestCampaign {
			get {
				return eventAreaListRecord.questCampaign;
			}
		}

		/// <summary>
		/// TotalCount and ClearCount are passed through as stored, with no ratio or bound check
		/// computed from them.
		/// </summary>
		public int TotalCount {
			get {
				return eventAreaListRecord.totalCount;
			}
		}

		public int ClearCount {
			get {
				return eventAreaListRecord.clearCount;
			}
		}

		public int RemainTime {
			get {
				return eventAreaListRecord.remainTime;
			}
		}

		public string AssetBundleName {
			get {
				return eventAreaListRecord.assetBundleName;
			}
		}

		public string BgResourceName {
			get {
				return eventAreaListRecord.bgResourceName;
			}
		}

		public string QueueSheetName {
			get {
				return eventAreaListRecord.queueSheetName;
			}
		}

		public string QueueName {
			get {
				return eventAreaListRecord.queueName;
			}
		}
	}
}
