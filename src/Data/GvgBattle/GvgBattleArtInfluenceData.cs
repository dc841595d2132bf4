using System;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// One change to a member art during a battle; artActionFlag 1 to 4 says whether it appeared,
	/// changed cost, changed effect or was removed.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleArtInfluenceData
	{
		/// <summary>
		/// 総力戦アートマスタID
		/// </summary>
		public int artMstId;

		/// <summary>
		/// ギルドのデータID
		/// </summary>
		public int guildDataId;

		/// <summary>
		/// 総力戦アートの変化を表すID
		/// 1:出現する 2:SP消費が変わる 3:効果が変わる 4:削除される
		/// </summary>
		public int artActionFlag;

		/// <summary>
		/// 総力戦アート名
		/// </summary>
		public string name;

		/// <summary>
		/// 開始日時
		/// </summary>
		public DateTime startTime;

		/// <summary>
		/// 終了日時
		/// </summary>
		public DateTime endTime;

		/// <summary>
		/// 総力戦履歴ID
		/// </summary>
		public int gvgHistoryId;

		/// <summary>
		/// アクションを起こしたユーザID
		/// </summary>
		public int actionUserId;

		/// <summary>
		/// アクションを受けたユーザID
		/// </summary>
		public int receivedUserId;

		/// <summary>
		/// アクションを受けたギルドID
		/// </summary>
		public int receivedGuildDataId;

		/// <summary>
		/// 要素の変化を表すID
		/// 全ての情報が変化した場合は、変化を表すIDは１
		/// </summary>
		public int actionFlag;

		/// <summary>
		/// 変化量
		/// </summary>
		public int actionValue;
	}
}
