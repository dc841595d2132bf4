using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Bbs
{
	/// ==================================================
	/// # Class BbsUserDataRecord
	/// ==================================================
	[System.Serializable] 
	public class BbsUserDataRecord : RecordBase 
	{
		
		#region Field -----

		// Primary
		/// <summary> Primary ID: ユーザーid</summary>
		[PrimaryKey] public int userId { get; set; }

		/// <summary> ニックネーム</summary>
		public string name {get; set; }

		/// <summary> Foreign Key: キャラクターマスタid</summary>
		public int currentCharacterMstId { get; set; }

		/// <summary> Foreign Key: ジョブマスタid</summary>
		public int currentJobMstId { get; set; }

		/// <summary> Foreign Key: コスチュームマスタid</summary>
		public int currentCostumeMstId { get; set; }

		/// <summary> Foreign Key: 称号マスタid</summary>
		public int currentUserTitleMstId { get; set; }

		/// <summary> Foreign Key: リーダーカードマスタid</summary>
		public int leaderCardMstId { get; set; }
		#endregion ------ Field
	}
}
