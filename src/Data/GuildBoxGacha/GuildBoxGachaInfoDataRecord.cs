using System;
using Alice.Data.GuildBoxGacha;
using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// Fixed settings of one guild box gacha; endTime is when the box stops accepting draws.
	/// </summary>
	public class GuildBoxGachaInfoDataRecord : RecordBase
	{
		public GuildBoxGachaInfoDataRecord()
		{
		}

		/* 変更不可能なプロパティ
		 */

		/// <summary>
		/// ギルドガチャ基本データマスタID
		/// </summary>
		public int guildGachaMstId { get; set; }

		/// <summary>
		/// 価格
		/// </summary>
		public int price { get; set; }

		/// <summary>
		/// アイテム数量
		/// </summary>
		public int itemNum { get; set; }

		/// <summary>
		/// 終了時間
		/// </summary>
		public DateTime endTime { get; set; }
	}
}
