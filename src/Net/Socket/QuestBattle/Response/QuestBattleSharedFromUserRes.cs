namespace Alice.Net.Socket.QuestBattle.Response
{
	using Alice.Data.QuestBattle;
	using System;

	/// <summary>
	/// クエスト他ユーザー情報を返す.
	/// </summary>
	[Serializable]
	[Dump]
	public class QuestBattleSharedFromUserRes
	{
		/// <summary>
		/// ユーザー情報.
		/// </summary>
		public QuestBattleSharedFromUserRecord user;
	}
}
