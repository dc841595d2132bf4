/*
 * Holds the siege mode of a battle situation update as an integer.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleSituationGvgData
	{
		/// <summary>
		/// 攻城モード
		/// </summary>
		public int siegeMode;
	}
}
