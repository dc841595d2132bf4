/*
 * Holds a user action result. OnQuestUserAct applies its modeChangeMember entries to guild members
 * before passing the whole object to subscribers.
 */
namespace Alice.Net.Socket.QuestBattle.Response
{
	using Alice.Data.QuestBattle;
	using System;

	[Serializable]
	[Dump]
	public class QuestBattleUserActRes
	{
		/// <summary>
		/// 各アクションをした人物に対する影響.
		/// </summary>
		public QuestBattleUserActInfluenceData[] influence;

		/// <summary>
		/// アクションの結果を反映した職種変更を行った人物.
		/// </summary>
		public QuestBattleModeChangeMemberData[] modeChangeMember;
	}
}
