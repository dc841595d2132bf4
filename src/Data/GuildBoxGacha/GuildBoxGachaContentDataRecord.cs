using UnityEngine;
using SQLite4Unity3d;
using Alice.Data.GuildBoxGacha;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// One prize line in a guild box; the fields above the second block come from master data, the
	/// two below change as draws happen.
	/// </summary>
	public class GuildBoxGachaContentDataRecord : RecordBase
	{
		public GuildBoxGachaContentDataRecord()
		{
		}

		/* 変更不可能なプロパティ
		 */

		/// <summary>
		/// 主キー
		/// </summary>
		[PrimaryKey]
		public int guildGachaContentMstId { get; set; }

		/// <summary>
		/// ギルドガチャ基本データマスタID
		/// </summary>
		public int guildGachaMstId { get; set; }

		/// <summary>
		/// 景品種別
		/// </summary>
		public int objectType { get; set; }

		/// <summary>
		/// 景品ID
		/// </summary>
		public int objectId { get; set; }

		/// <summary>
		/// 在庫個数
		/// </summary>
		public int num { get; set; }

		/// <summary>
		/// 獲得制限個数
		/// </summary>
		public int limitNum { get; set; }

		/// <summary>
		/// ピックアップ報酬対象景品フラグ
		/// true : ピックアップ報酬対象景品である
		/// false : ピックアップ報酬対象景品ではない
		/// </summary>
		public bool isPickUp { get; set; }

		/// <summary>
		/// 大当たり景品フラグ
		/// true : 大当たり景品である
		/// false : 大当たり景品ではない
		/// </summary>
		public bool isRare { get; set; }

		/* 変更可能なプロパティ
		 */

		/// <summary>
		/// ギルドガチャ景品が抽選された回数
		/// </summary>
		public int drawCount { get; set; }

		/// <summary>
		/// 残り個数
		/// </summary>
		public int remainNum { get; set; }
	}
}
