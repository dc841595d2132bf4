/*
 * Tracks a player's progress in one login bonus, linking its master and reward rows; dayCount,
 * dayTotalCount and lastRewardDate are all plain integers.
 */
using SQLite4Unity3d;

using RenvaNix.Core.Local;

namespace Alice.Data.MyPage
{
	/// ログインボーナスデータ.
	public class LoginBonusDataRecord : RecordBase
	{
		public int loginBonusMstId { get; set; }
		public int loginBonusRewardMstId { get; set; }
		public int dayCount { get; set; }
		public int dayTotalCount { get; set; }
		public int lastRewardDate { get; set; }
	}
}
