using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Character
{
	/// <summary>
	/// Local row for one character the user owns, keyed by characterDataId.
	/// </summary>
	public class CharacterDataRecord : RecordBase
	{
		[PrimaryKey]
		public int characterDataId { get; set; }
		public int characterMstId { get; set; }
		public int userId { get; set; }
		public int level { get; set; }
		public int maxLevel { get; set; }
		public int exp { get; set; }
		public int limitBreakCount { get; set; }
		public int openedStoryStep { get; set; }
		public bool isDeleted { get; set; }
		public DateTime createdTime { get; set; }
	}
}
