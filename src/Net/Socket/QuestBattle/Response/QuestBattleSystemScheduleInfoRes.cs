namespace Alice.Net.Socket.QuestBattle.Response
{
	using Alice.Data.QuestBattle;
	using System;

	/// <summary>
	/// システムスケジュール情報返却.
	/// </summary>
	[Serializable]
	[Dump]
	public class QuestBattleSystemScheduleInfoRes
	{
		/// <summary>
		/// The schedule handler reads questHistoryId, questData, general, member, guild and art
		/// from this field. It must not be null.
		/// </summary>
		public QuestBattleSituationHistoryInfluenceData questSituationHistory;

		/// <summary>
		/// システムAI行動結果.
		/// </summary>
		public QuestBattleUserActRes systemAiAct;
			
		/// <summary>
		/// このターンの必殺技.
		/// </summary>
		public QuestBattleStartArtData artHistory;
	}
}
