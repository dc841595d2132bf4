using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Bbs
{
	/// ==================================================
	/// # Class BbsReplyDataRecord
	/// ==================================================
	[System.Serializable] 
	public class BbsReplyDataRecord : RecordBase 
	{
		
		#region Field -----

		// Primary
		/// <summary> Primary ID: かきこid</summary>
		[PrimaryKey] public int bbsReplyDataId { get; set; }

		/// <summary> Foreign Key: ユーザーid</summary>
		public int userId { get; set; }

		/// <summary> Foreign Key: スレッドid</summary>
		public int bbsThreadDataId { get; set; }

		/// <summary> 番号</summary>
		public int number {get; set; }

		/// <summary> 宛先の番号</summary>
		public int toNumber {get; set; }

		/// <summary> 受け取った数</summary>
		public int receiveCount {get; set; }

		/// <summary> コメント</summary>
		public string comment {get; set; }

		/// <summary> 通報済みか</summary>
		public bool isReported {get; set; }

		/// <summary> 削除フラグ</summary>
		public int deleteFlag {get; set; }

		/// <summary> 作成時間</summary>
		public DateTime createdTime {get; set; }
		#endregion ------ Field
	}
}
