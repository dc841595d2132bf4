/*
 * Record classes for gacha master data: groups, series, gachas and pickups, each deriving from
 * RecordBase. The series, gacha and pickup records implement IGachaRecord and return their own
 * master ID from GetId, so code can read the ID without knowing the record kind.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{
	public class GachaGroupRecord : RecordBase
	{
		public GachaGroupRecord()
		{
		}

		//ガチャグループID
		public int gachaGroupId { get; set; }
		//名前
		public string name { get; set; }
		//優先度
		public int priority { get; set; }
	}

	public class GachaSeriesDataRecord : RecordBase, IGachaRecord
	{
		public GachaSeriesDataRecord()
		{
		}

		//主キー
		[PrimaryKey]
		public int gachaSeriesMstId { get; set; }
		//ガチャグループID
		public int gachaGroupId { get; set; }
		//バナーID
		public int bannerMstId { get; set; }
		/// <summary>
		/// Returns the value of the primary key column.
		/// </summary>
		public int GetId() { return gachaSeriesMstId; }
	}

	public class GachaDataRecord : RecordBase, IGachaRecord
	{
		public GachaDataRecord()
		{
		}

		//主キー
		[PrimaryKey]
		public int gachaMstId { get; set; }
		//ガチャグループID
		public int gachaGroupId { get; set; }
		//ガチャシリーズID
		public int gachaSeriesMstId { get; set; }
		//総回転数
		public int drawTotalCount { get; set; }
		//日毎の回転数
		public int drawDailyCount { get; set; }
		//アイテム数
		public int itemNum { get; set; }
		public int GetId() { return gachaMstId; }
	}

	public class GachaPickupDataRecord : RecordBase, IGachaRecord
	{
		public GachaPickupDataRecord()
		{
		}

		//ガチャピックアップマスターID
		public int gachaPickupMstId { get; set; }
		//ガチャグループID
		public int gachaGroupId { get; set; }
		//ガチャシリーズID
		public int gachaSeriesMstId { get; set; }
		/// <summary>
		/// This ID field carries no PrimaryKey attribute, unlike the series and gacha records.
		/// </summary>
		public int GetId() { return gachaPickupMstId; }
	}
}
