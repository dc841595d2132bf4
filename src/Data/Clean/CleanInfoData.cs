using System;
using RenvaNix.Core.Local;
using SQLite4Unity3d;

namespace Alice.Data.Clean
{
	/// <summary>
	/// Serialised with MessagePack, and remainingSecond is in seconds.
	/// </summary>
	[Serializable,MsgpackTypemap]
	public class CleanInfoData
	{
		/// <summary> おそうじタイプ</summary>
		public int cleaningType;

		/// <summary> Foreign Key: おそうじチケットアイテムマスタid</summary>
		public int cleanTicketItemMstId;

		/// <summary> おそうじチケット数</summary>
		public int cleanTicketNum;

		/// <summary> 残り秒数</summary>
		public int remainingSecond;
	}
}
