/*
 * Holds one quest map row with an eventFlg int, a name and a description. QuestAreaMstRecord and
 * QuestStoryMstRecord refer to it by questMapMstId.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestMapMstRecord : CachedRecordBase
	{
		public int questMapMstId { get; set; }

		public int eventFlg { get; set; }

		public string name { get; set; }

		public string description { get; set; }

		public DateTime createdTime { get; set; }
	}
}
