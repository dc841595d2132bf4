/*
 * A shared user's enemy target rank, keyed by user ID.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	public class GvgBattleSharedFromUserRecord : RecordBase
	{
		/// <summary>
		/// 共有するユーザーのデータID
		/// </summary>
		[PrimaryKey]
		public int userId { get; set; }

		/// <summary>
		/// 敵ターゲットID
		/// </summary>
		public int enemyTargetMemberRank { get; set; }

		public void Load(GvgBattleSharedFromUserRecord sharedFromUser)
		{
			// Records for other users are ignored, leaving enemyTargetMemberRank unchanged.
			if (userId != sharedFromUser.userId) {
				return;
			}

			enemyTargetMemberRank = sharedFromUser.enemyTargetMemberRank;
		}
	}
}
