/*
 * One battle log message per questHistoryId, with its user.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[DumpAttribute]
	public class QuestBattleLogRecord : RecordBase
	{
		/// <summary>
		/// The key sits on the QuestHistoryId property, which only reads and writes the public
		/// questHistoryId field; each capitalised property and lowercase field hold the same value.
		/// </summary>
		[PrimaryKey]
		public int QuestHistoryId
		{
			get { return this.questHistoryId; }
			set { this.questHistoryId = value; }
		}
		public int UserId
		{
			get { return this.userId; }
			set { this.userId = value; }
		}
		public string Message
		{
			get { return this.message; }
			set { this.message = value; }
		}
		public int questHistoryId;
		public int userId;
		public string message;
	}
}
