/*
 * Stores list view settings for characters: a sort item and order, one show flag per weapon type,
 * and a selected character entry. The weapon flags match those of CardListExtensionRecord, without
 * its element, rarity and lock flags.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Character
{
	/// <summary>
	/// キャラクターリスト入力補助データクラス
	/// </summary>
	public class CharacterListExtensionRecord : RecordBase
	{
		/// <summary>キャラクターマスタID</summary>
		[PrimaryKey]
		public int characterListExtensionMstId { get; set; }

		/// <summary>ソート項目</summary>
		public int sortingType { get; set; }

		/// <summary>ソート順</summary>
		public int sortingOrderType { get; set; }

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
			
		/// <summary>
		/// Stored as a string, as is isSelectCharacter below despite its flag-like name.
		/// </summary>
		public String characterUniqueId { get; set; }
			
		public String isSelectCharacter { get; set; }
	}
}
