/*
 * A battle deck's name stored locally as a record, with the deck data ID as its primary key.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	public class GvgBattleDeckRecord : RecordBase
	{
		public GvgBattleDeckRecord()
		{
		}

		/// <summary>
		/// デッキのデータID
		/// </summary>
		[PrimaryKey]
		public int deckDataId { get; set; }

		/// <summary>
		/// デッキ名
		/// </summary>
		public string deckName { get; set; }
	}
}
