using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// objectType is the primary key, so one reward per object type can be stored; two rewards of
	/// the same type overwrite each other.
	/// </summary>
	public class GuildBoxGachaGainObjectDataRecord : RecordBase
	{
		public GuildBoxGachaGainObjectDataRecord()
		{
		}

		/// <summary>
		/// 報酬物種別
		/// </summary>
		[PrimaryKey]
		public int objectType { get; set; }

		/// <summary>
		/// 報酬物ID
		/// </summary>
		public int objectId { get; set; }

		/// <summary>
		/// 報酬物獲得個数
		/// </summary>
		public int num { get; set; }

		/// <summary>
		/// 報酬物獲得演出フラグ
		/// true : 報酬物獲得演出を行う必要がある
		/// false : 報酬物獲得演出を行う必要がない
		/// </summary>
		public bool isRare { get; set; }

		/// <summary>
		/// ギルドガチャテンポラリープレゼントID
		/// ギルドガチャで報酬受取を行う際に必要なIDです
		/// </summary>
		public int guildGachaTempPresentDataId { get; set; }

		/// <summary>
		/// 当選物払い戻し残り回数
		/// 当選者のみ値が返ってきます。
		/// -1: 払い戻し上限なし
		///  0: 払い戻し不可能
		///  1以上: 残り払い戻し可能回数
		/// </summary>
		public int remainReturnCount { get; set; }
	}
}
