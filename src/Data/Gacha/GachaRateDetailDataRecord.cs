/*
 * Per-rarity object rate data: each rarity record groups the rate entries for the objects of that
 * rarity, and each entry carries an integer rate alongside a float display rate.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{

	/// <summary>
	/// Each entry in objectRateList also has its own rarity field.
	/// </summary>
	public class GachaObjectRarityRateDataRecord : RecordBase
	{
		public GachaObjectRarityRateDataRecord()
		{
		}

		//レアリティ
		public int rarity { get; set; }
		//オブジェクトレートリスト
		public GachaObjectRateListDataRecord[] objectRateList { get; set; }
	}

	public class GachaObjectRateListDataRecord : RecordBase
	{
		public GachaObjectRateListDataRecord()
		{
		}

		//ガチャレートマスターID
		public int gachaRateMstId { get; set; }
		//ガチャレートID
		public int gachaRateId { get; set; }
		//オブジェクトタイプ
		public int objectType { get; set; }
		//オブジェクトID
		public int objectId { get; set; }
		//オブジェクトレベル
		public int objectLevel { get; set; }
		//レート
		public int rate { get; set; }
		//表示用レート
		public float displayRate { get; set; }
		//作成日時
		public DateTime createdTime { get; set; }
		//期間限定1か0か
		public int isLimitedRateUp { get; set; }
		//レアリティ
		public int rarity { get; set; }
		// キャラクターマスタID：ラストドロップ演出用に確保
		public int characterMstId { get; set; }
	}
}
