using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// A member swapped into the party; isAi and isFrontRowChange are int flags from the server.
	/// </summary>
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleChangeMemberData
	{
		/// <summary>
		/// ユーザID
		/// </summary>
		public int userId;

		/// <summary>
		/// ユーザ名
		/// </summary>
		public string name;

		/// <summary>
		/// カードマスタID
		/// </summary>
		public int cardMstId;

		/// <summary>
		/// 最大体力
		/// </summary>
		public int maxHp;

		/// <summary>
		/// AIフラグ
		/// </summary>
		public int isAi;

		/// <summary>
		/// 役割タイプ（「FW/FWD」、「MF/MID」、「DF/DEF」、「GK」）
		/// </summary>
		public int roleType;

		/// <summary>
		/// 総合戦闘力
		/// </summary>
		public int totalPower;

		/// <summary>
		/// 前列交代フラグ
		/// </summary>
		public int isFrontRowChange;

		/// <summary>
		/// レベル
		/// </summary>
		public int level;
	}
}
