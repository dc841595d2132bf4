using System;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Partial guild state in a situation update, applied by GvgBattleGuildRecord.LoadSituation,
	/// which copies only some fields.
	/// </summary>
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleSituationGuildData
	{
		/// <summary>
		/// ギルドのデータID
		/// </summary>
		public int guildDataId;

		/// <summary>
		/// ギルドの獲得ポイント
		/// </summary>
		public int point;

		public float pointRate;

		/// <summary>
		/// コンボのカウント
		/// </summary>
		public int comboCount;

		/// <summary>
		///  コンボ直近実行者のユーザーID
		/// </summary>
		public int comboCurrentUserId;

		/// <summary>
		/// 48体分以上設定されているか
		/// </summary>
		public int enableCombo48;

		public DateTime combo48EndTime;

		/// <summary>
		/// ギルドアート発動可能回数
		/// </summary>
		public int ultimateArtCount;
	}
}
