/*
 * Records for a gacha's displayed drop rates: a titled, time-bounded detail record holding
 * per-rarity rates and per-rarity object rate lists.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{
	/// <summary>
	/// Uses public fields rather than properties, unlike the rarity records it holds.
	/// </summary>
	public class GachaRateDetailDataRecord : RecordBase
	{
		//排出率タイトル
		public string rarityRateTitle;
		//表示開始日時
		public DateTime startTime;
		//表示終了日時
		public DateTime endTime;
		//レアリティ別排出率
		public GachaRarityRateDataRecord[] rarityRate;
		//レアリティ別オブジェクト排出率
		public GachaObjectRarityRateDataRecord[] objectRarityRate;

		public GachaRateDetailDataRecord()
		{
		}
	}

	//レアリティ排出率
	public class GachaRarityRateDataRecord : RecordBase
	{
		public GachaRarityRateDataRecord()
		{
		}

		//レアリティ
		public int rarity { get; set; }
		//表示用レート
		public float displayRate { get; set; }
		//オブジェクト数
		public int objectNum { get; set; }
	}
}
