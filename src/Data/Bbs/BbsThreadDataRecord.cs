using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Bbs
{
	/// ==================================================
	/// # Class BbsThreadDataRecord
	/// ==================================================
	[System.Serializable] 
	public class BbsThreadDataRecord : RecordBase 
	{
		
		#region Field -----

		// Primary
		/// <summary> Primary ID: スレッドid</summary>
		[PrimaryKey] public int bbsThreadDataId { get; set; }

		/// <summary> Foreign Key: ユーザーid</summary>
		public int userId { get; set; }

		/// <summary> アイコン</summary>
		public int icon {get; set; }

		/// <summary> カテゴリー</summary>
		public int category {get; set; }

		/// <summary> Foreign Key: メンバーマスタid</summary>
		public int akbMemberMstId { get; set; }

		/// <summary> タイトル</summary>
		public string title {get; set; }

		/// <summary> よみがな</summary>
		public string kanaName {get; set; }

		/// <summary> お気に入りメンバー</summary>
		public int favoriteAkbMember {get; set; }

		/// <summary> 説明文</summary>
		public string description {get; set; }

		/// <summary> 返信数</summary>
		public int replyCount {get; set; }

		/// <summary> お気に入りかどうか</summary>
		public bool isFavorite { get; set; }

		/// <summary> 最後の返信id</summary>
		public int lastBbsReplyDataId {get; set; }

		/// <summary> 通報済みフラグ</summary>
		public int reportFlag {get; set; }

		/// <summary> おきにいりした時刻</summary>
		public DateTime favoriteCreatedTime {get; set; }

		/// <summary> 作成時間</summary>
		public DateTime createdTime {get; set; }

		/// <summary> 最終更新時間</summary>
		public DateTime updatedTime {get; set; }
		#endregion ------ Field
	}
}
