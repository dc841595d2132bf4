/*
 * One card in the battle, keyed by cardDataId, with its status, display order and its skill's
 * name, resource and level, ready for MessagePack and SQLite4Unity3d.
 */
using MsgPack.Serialization;
using SQLite4Unity3d;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[MsgpackTypemap]
	public class QuestBattleCardRecord : RecordBase
	{
		[PrimaryKey]
		public int cardDataId { get; set; }
		public int status { get; set; }
		public int cardMstId { get; set; }
		public string name { get; set; }
		public string resourceName { get; set; }
		public int roleType { get; set; }
		public int viewSequence { get; set; }
		public string skillName { get; set; }
		public string skillResourceName { get; set; }
		public int skillLevel { get; set; }
	}
}
