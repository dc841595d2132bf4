/*
 * Stores only an ultimate art's master ID and activation method ID, without
 * GvgBattleUltimateArtValue's status and timing fields.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleUltimateArtInfo : StoredValueBase
	{
		/// <summary>
		/// ギルド総力戦アートマスタID
		/// </summary>
		public int artMstId;

		/// <summary>
		/// ギルド総力戦発動方法マスタID
		/// </summary>
		public int ultimateArtMethodMstId;
	}
}
