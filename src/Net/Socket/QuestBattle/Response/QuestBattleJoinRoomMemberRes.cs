namespace Alice.Net.Socket.QuestBattle.Response
{
	using Alice.Data.QuestBattle;
	using System;

	/// <summary>
	/// 1vs1モードクエストバトルルーム参加.参加メンバー用.
	/// </summary>
	[Serializable]
	[Dump]
	public class QuestBattleJoinRoomMemberRes
	{
		/// <summary>
		/// クエストバトル戦闘開始演出表示フラグ.
		/// </summary>
		public bool showEffect;

		/// <summary>
		/// ユーザー情報.
		/// </summary>
		public QuestBattleJoinRoomMemberData member;
	}
}
