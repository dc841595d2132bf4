using System;
using Alice;
using Aries.Chat;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{
	/// <summary>
	/// One item from one draw; a multi-draw yields several rows sharing the same gachaLogId.
	/// </summary>
	public class GachaDetailLogRecord
	{
		public GachaDetailLogRecord()
		{
		}

		/// <summary>
		/// ガチャ詳細ログID
		/// </summary>
		public int gachaDetailLogId
		{
			get;
			set;
		}

		/// <summary>
		/// ユーザーID
		/// </summary>
		public int userId
		{
			get;
			set;
		}

		/// <summary>
		/// ガチャログID
		/// </summary>
		public int gachaLogId
		{
			get;
			set;
		}

		/// <summary>
		/// プレゼントデータID
		/// </summary>
		public int presentDataId
		{
			get;
			set;
		}
		/// <summary>
		/// オブジェクトID
		/// </summary>
		public int objectId
		{
			get;
			set;
		}
		/// <summary>
		/// オブジェクトレアリティ
		/// </summary>
		public int objectRarity
		{
			get;
			set;
		}
		/// <summary>
		/// データID
		/// </summary>
		public int objectDataId
		{
			get;
			set;
		}
		/// <summary>
		/// 獲得メダル数
		/// </summary>
		public int medalNum
		{
			get;
			set;
		}
		/// <summary>
		/// 新規取得フラグ
		/// </summary>
		public int isNew
		{
			// An int flag rather than a bool, as the server sends it; treat nonzero as set.
			get;
			set;
		}
		/// <summary>
		/// チャンスアップフラグ
		/// </summary>
		public int isChanceUp
		{
			get;
			set;
		}
		/// <summary>
		/// 作成日時
		/// </summary>
		public DateTime createdTime
		{
			get;
			set;
		}

		/// <summary>
		/// 解放されたマスターID
		/// </summary>
		public int releaseCharacterMstId
		{
			// Paired with isNewCharacter below, which is a real bool, unlike the int flags above.
			get;
			set;
		}

		/// <summary>
		/// 新規解放フラグ
		/// </summary>
		public bool isNewCharacter
		{
			get;
			set;
		}
	}
}
