namespace Alice.View.GvgEvent
{
	/// <summary>
	/// 時間ごとのランキング のタイプ
	/// </summary>
	public enum GvgEventRankingTimeShiftType
	{
		/// <summary>総合</summary>
		Time_Overall,
		
		/// <summary>8時00分</summary>
		Time_8_00,

		/// <summary>12時30分</summary>
		Time_12_30,

		/// <summary>18時00分</summary>
		Time_18_00,

		/// <summary>19時00分</summary>
		Time_19_00,

		/// <summary>20時00分</summary>
		Time_20_00,

		/// <summary>21時00分</summary>
		Time_21_00,

		/// <summary>22時00分</summary>
		Time_22_00,

		/// <summary>23時00分</summary>
		Time_23_00,

		/// <summary>自分のギルドに戦推移時間がない（GetOwnGuildGvgTimeType の 0）</summary>
		None = 0
	}
}
