using System;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Result of a deck change: the new deck, SP spent, and the earliest time another change is
	/// allowed.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleChangeDeckInfoData
	{
		/// <summary>
		/// 現在のデッキのデータID
		/// </summary>
		public int currentDeckDataId;

		/// <summary>
		/// 使用SP
		/// </summary>
		public int usedSp;

		/// <summary>
		/// デッキ変更可能最短時刻
		/// </summary>
		public DateTime deckChangeAvailableTime;
	}
}
