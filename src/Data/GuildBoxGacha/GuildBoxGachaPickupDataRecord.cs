using Alice.Data.GuildBoxGacha;
using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// A featured prize; entries are shown in priority order and remainNum shows what is left.
	/// </summary>
	public class GuildBoxGachaPickupDataRecord : RecordBase
	{
		public GuildBoxGachaPickupDataRecord()
		{
		}

		/// <summary>
		/// 優先度
		/// </summary>
		public int priority { get; set; }

		/// <summary>
		/// オブジェクト種別
		/// </summary>
		public int objectType { get; set; }

		/// <summary>
		/// オブジェクトID
		/// </summary>
		public int objectId { get; set; }

		/// <summary>
		/// スキルマスター
		/// </summary>
		public int pickupSkillMstId { get; set; }

		/// <summary>
		/// 残り個数
		/// </summary>
		public int remainNum { get; set; }
	}
}
