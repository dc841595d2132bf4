using System;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Logged result of a party change, tied to its history entry by gvgHistoryId.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleChangePartyInfluenceData
	{
		/// <summary>
		/// 総力戦履歴ID
		/// </summary>
		public int gvgHistoryId;

		/// <summary>
		/// 使用SP
		/// </summary>
		public int usedSp;

		/// <summary>
		/// アクションを起こしたユーザID
		/// </summary>
		public int actionUserId;

		/// <summary>
		/// アクションを受けたユーザID
		/// </summary>
		public int receivedUserId;
	}
}
