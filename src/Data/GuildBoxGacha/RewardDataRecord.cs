using SQLite4Unity3d;
using Alice.Data.GuildBoxGacha;
using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// A milestone reward granted once the guild's total draw count on a box reaches drawNum.
	/// </summary>
	public class RewardDataRecord : RecordBase
	{
		public RewardDataRecord()
		{
		}

		/// <summary>
		/// 主キー。ギルドガチャ報酬基本テーブルID
		/// </summary>
		[PrimaryKey]
		public int guildGachaRewardMstId { get; set; }

		/// <summary>
		/// ギルドガチャ基本データマスタID
		/// </summary>
		public int guildGachaMstId { get; set; }

		/// <summary>
		/// ギルドガチャ累計引き回数
		/// </summary>
		public int drawNum { get; set; }

		/// <summary>
		/// アイテム種別
		/// </summary>
		public int objectType { get; set; }

		/// <summary>
		/// アイテムID
		/// </summary>
		public int objectId { get; set; }

		/// <summary>
		/// アイテム数量
		/// </summary>
		public int num { get; set; }
	}
}
