namespace Alice.View.Friend
{
	/**
	 * 	ユーザーソート用の種別
	 *
	 * sort_type	int	必須
	 *
	 * - 0 : 総戦力
	 * - 1 : 物理攻撃
	 * - 2 : 物理防御
	 * - 3 : 魔法攻撃
	 * - 4 : 魔法防御
	 * - 5 : ユーザーランク
	 * - 6 : 職業レベル
	 * - 7 : 最終ログイン時間
	 * - 8 : フォロー時間
	 */
	public enum UserSortElementEnum
	{
		/// <summary> 総戦力 </summary>
		TotelPower	,

		/// <summary> 物理攻撃 </summary>
		PhysicalAttack,

		/// <summary> 物理防御 </summary>
		PhysicalDefense,

		/// <summary> 魔法攻撃 </summary>
		MagicalAttack,

		/// <summary> 魔法防御 </summary>
		MagicalDefense,

		/// <summary> ユーザーランク </summary>
		Rank,

		/// <summary> 職業レベル </summary>
		JobLevel,

		/// <summary> 最終ログイン時間 </summary>
		LastAccessTime,

		/// <summary> フォロー時間 </summary>
		FriendPeriod,

	}
}
