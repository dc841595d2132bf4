/*
 * Server time from a battle situation update, copied by GvgBattleGeneralValue.LoadSituation.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleSituationGeneralData
	{
		/// <summary>
		/// サーバー時間
		/// </summary>
		public DateTime time;
	}
}
