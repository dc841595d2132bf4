using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	/// <summary>
	/// カードリスト入力補助データクラス
	/// </summary>
	public class CardListExtensionRecord : ExcludeDeleteLocalUserRecord
	{
		/// <summary>カードマスタID</summary>
		[PrimaryKey]
		public int cardListExtensionMstId { get; set; }

		/// <summary>ソート項目</summary>
		public int sortingType { get; set; }

		/// <summary>ソート順</summary>
		public int sortingOrderType { get; set; }

		/// <summary>火属性カードを表示するか</summary>
		public bool isFire { get; set; }

		/// <summary>水属性カードを表示するか</summary>
		public bool isWater { get; set; }

		/// <summary>風属性カードを表示するか</summary>
		public bool isWind { get; set; }

		/// <summary>楽器カードを表示するか</summary>
		public bool isInstrument { get; set; }

		/// <summary>魔導書カードを表示するか</summary>
		public bool isGrimoire { get; set; }

		/// <summary>護符カードを表示するか</summary>
		public bool isTalisman { get; set; }

		/// <summary>杖カードを表示するか</summary>
		public bool isStick { get; set; }

		/// <summary>剣カードを表示するか</summary>
		public bool isSword { get; set; }

		/// <summary>槌カードを表示するか</summary>
		public bool isHammer { get; set; }

		/// <summary>銃カードを表示するか</summary>
		public bool isGun { get; set; }

		/// <summary>槍カードを表示するか</summary>
		public bool isSpear { get; set; }

		/// <summary>頭カードを表示するか</summary>
		public bool isHead { get; set; }

		/// <summary>胸カードを表示するか</summary>
		public bool isBreast { get; set; }

		/// <summary>足カードを表示するか</summary>
		public bool isFoot { get; set; }

		/// <summary>アームカードを表示するか</summary>
		public bool isArm { get; set; }

		/// <summary>C表示するか</summary>
		public bool isC { get; set; }

		/// <summary>B表示するか</summary>
		public bool isB { get; set; }

		/// <summary>A表示するか</summary>
		public bool isA { get; set; }

		/// <summary>S表示するか</summary>
		public bool isS { get; set; }

		/// <summary>SS表示するか</summary>
		public bool isSS { get; set; }

		/// <summary>L表示するか</summary>
		public bool isL { get; set; }

		/// <summary>ロックしているカードを表示するか</summary>
		public bool isLock { get; set; }

		/// <summary>アンロックしているカードを表示するか</summary>
		public bool isUnLock { get; set; }

		/// <summary>リファインを表示するタイプ</summary>
		public int refineCardType { get; set; }

		/// <summary> カードのナンバーを表示するタイプ </summary>
		public int cardNumberViewType { get; set; }
	}
}
