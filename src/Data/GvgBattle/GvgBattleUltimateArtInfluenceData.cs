using System;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Same layout as the member art change, with ultimateArtActionFlag 1 meaning fired.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleUltimateArtInfluenceData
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
		/// ギルド総力戦アートの変化を表すID
		/// 1: 発動される
		/// </summary>
		public int ultimateArtActionFlag;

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
