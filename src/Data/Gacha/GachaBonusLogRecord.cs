using System;
using Alice;
using Aries.Chat;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{
	/// <summary>
	/// One bonus reward granted alongside a draw, linked to its draw by gachaLogId and to the
	/// present box by presentDataId.
	/// </summary>
	public class GachaBonusLogRecord
	{
		public GachaBonusLogRecord()
		{
		}

		/// <summary>
		/// ガチャボーナスログID
		/// </summary>
		public int gachaBonusLogId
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
		/// 報酬物タイプ
		/// </summary>
		public int objectType
		{
			// The type says how objectId and objectDataId are read, so those two are only
			// meaningful together with it.
			get;
			set;
		}

		/// <summary>
		/// 報酬物ID
		/// </summary>
		public int objectId
		{
			get;
			set;
		}

		/// <summary>
		/// 報酬物データID
		/// </summary>
		public int objectDataId
		{
			get;
			set;
		}

		/// <summary>
		/// 獲得個数
		/// </summary>
		public int num
		{
			get;
			set;
		}

		/// <summary>
		/// 獲得日時
		/// </summary>
		public DateTime createdTime
		{
			get;
			set;
		}
	}
}
