/*
 * Describes the reward for one day of a login bonus, tied to its bonus by loginBonusMstId and to a
 * day by dayCount. Up to three objects are flattened into numbered fields.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class LoginBonusRewardMstRecord : CachedRecordBase
	{
		public int loginBonusRewardMstId { get; set; }
		public int loginBonusMstId { get; set; }
		public int dayCount { get; set; }
		public string message { get; set; }
		/// <summary>
		/// The three fields that share a suffix (objectType1, objectId1, num1, and so on) belong to
		/// the same slot and are read together.
		/// </summary>
		public int objectType1 { get; set; }
		public int objectId1 { get; set; }
		public int num1 { get; set; }
		public int objectType2 { get; set; }
		public int objectId2 { get; set; }
		public int num2 { get; set; }
		public int objectType3 { get; set; }
		public int objectId3 { get; set; }
		public int num3 { get; set; }
	}
}
