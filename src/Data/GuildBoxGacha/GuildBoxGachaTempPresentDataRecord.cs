using Alice.Data.GuildBoxGacha;
using Alice.Data.PresentBox;
using RenvaNix.Core.Local;

namespace Alice.Data.GuildBoxGacha
{
	/// <summary>
	/// A won prize held until claimed; the same id appears in the gain record and is needed to
	/// receive it.
	/// </summary>
	public class GuildBoxGachaTempPresentDataRecord : RecordBase
	{
		public GuildBoxGachaTempPresentDataRecord()
		{
		}

		/// <summary>
		/// ギルドガチャテンポラリープレゼントデータID
		/// </summary>
		public int guildGachaTempPresentDataId { get; set; }

		/// <summary>
		/// ギルドデータID
		/// </summary>
		public int guildDataId { get; set; }

		/// <summary>
		/// 報酬物種別
		/// </summary>
		public int objectType { get; set; }

		/// <summary>
		/// 報酬物ID
		/// </summary>
		public int objectId { get; set; }

		/// <summary>
		/// 報酬物個数
		/// </summary>
		public int num { get; set; }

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
