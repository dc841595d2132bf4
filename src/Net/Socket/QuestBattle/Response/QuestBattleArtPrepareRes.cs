/*
 * Holds an art preparation result: per-target influence entries plus the members moved into art
 * mode, mapped from JSON by field name.
 */
namespace Alice.Net.Socket.QuestBattle.Response
{
	using Alice.Data.QuestBattle;
	using System;

	[Serializable]
	[Dump]
	public class QuestBattleArtPrepareRes
	{
		/// <summary>
		/// カード勝敗データ.
		/// </summary>
		public QuestBattleArtInfluenceData[] artInfluence;

		/// <summary>
		/// アクションの結果を反映した必殺技モードに移した人物.
		/// </summary>
		public QuestBattleModeChangeMemberData[] modeChangeMember;
	}
}
