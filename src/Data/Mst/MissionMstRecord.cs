/*
 * One Serializable mission master row, keyed by missionMstId in the SQLite4Unity3d table.
 * missionTitleMstId points at a MissionTitleMstRecord, and the reset and condition settings are
 * plain integers.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class MissionMstRecord : CachedRecordBase
	{
		/// <summary>
		/// The attribute is written fully qualified because this file does not import
		/// SQLite4Unity3d.
		/// </summary>
		[SQLite4Unity3d.PrimaryKey]
		public int missionMstId { get; set; }
		/// <summary>
		/// missionUniqueId and missionUniquePriority form a second id and ordering pair beside
		/// missionMstId and priority.
		/// </summary>
		public int missionUniqueId { get; set; }
		public int missionUniquePriority { get; set; }
		public int missionType { get; set; }
		public int priority { get; set; }
		public string title { get; set; }
		public string description { get; set; }
		public int missionTitleMstId { get; set; }
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int num { get; set; }
		public int resetType { get; set; }
		public int resetCycle { get; set; }
		public int conditionsType { get; set; }
		public int conditionsCount { get; set; }
		public int activeView { get; set; }
		public DateTime startTime { get; set; }
		public DateTime endTime { get; set; }
	}
}
