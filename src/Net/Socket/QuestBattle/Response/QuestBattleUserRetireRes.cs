namespace Alice.Net.Socket.QuestBattle.Response
{
	using System;

	/// <summary>
	/// 共闘クエストリタイア情報返却.
	/// </summary>
	[Serializable]
	[Dump]
	public class QuestBattleUserRetireRes
	{
		/// <summary>
		/// 成功したか.
		/// </summary>
		public bool success;

		/// <summary>
		/// ユーザー情報.
		/// </summary>
		public int userId;
	}
}
