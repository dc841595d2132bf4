/*
 * A guild's battle art record, keyed by guild data ID, that can copy its art fields from another
 * record of the same guild.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleArtRecord : RecordBase
	{
		public GvgBattleArtRecord()
		{
		}

		/// <summary>
		/// ギルドのデータID
		/// </summary>
		[PrimaryKey]
		public int guildDataId { get; set; }

		/// <summary>
		/// 総力戦アートマスタID
		/// </summary>
		public int artMstId { get; set; }

		/// <summary>
		/// アート発動者のユーザID
		/// </summary>
		public int initiator { get; set; }

		/// <summary>
		/// 総力戦アート名
		/// </summary>
		public string name { get; set; }

		/// <summary>
		/// 開始日時
		/// </summary>
		public DateTime startTime { get; set; }

		/// <summary>
		/// 終了日時
		/// </summary>
		public DateTime endTime { get; set; }

		public void Load(GvgBattleArtRecord record)
		{
			// Ignores null input and records for a different guild, so the guildDataId key itself
			// is never overwritten.
			if (record == null || guildDataId != record.guildDataId) {
				return;
			}

			// All five non-key fields are copied.
			artMstId = record.artMstId;
			name = record.name;
			startTime = record.startTime;
			endTime = record.endTime;
			initiator = record.initiator;
		}
	}
}
