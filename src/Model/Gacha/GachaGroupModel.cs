/*
 * Builds the model for one gacha group from the gacha top response. The constructor picks out the
 * series that belong to the group, then for each series collects its gacha data and pickup records
 * from the same response. Series master data comes from GachaSeriesMstModelRepository, and the
 * resulting arrays are fixed at construction. A series' ticket count is taken from its first data
 * record, and a warning is logged when the first two records disagree.
 */
using Alice.Data.Gacha;
using Alice.Net.Http.Gacha;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Data.Mst;

namespace Alice.Model.Gacha
{
	/// <summary>
	/// ガチャグループ単位のモデル
	/// ガチャ開封演出時に、ガチャモードのUIを生成するのに必要な情報をフィールドに持つクラス
	/// 生成のみで子クラスの情報は保持せず、ガチャ一回引くたびにデータを渡す
	/// </summary>
	public class GachaGroupModel
	{
		public GachaGroupRecord gachaGroupRecord;
		/// <summary>
		/// このガチャグループに含まれるガチャシリーズモデルのリスト
		/// </summary>
		public GachaSeriesModel[] gachaSeriesModelList;

		public GachaGroupModel(GachaGroupRecord gachaGroupRecord, GetGachaTopRes initialLoadData)
		{
			this.gachaGroupRecord = gachaGroupRecord;

			var gachaSeriesModelList = new List<GachaSeriesModel>();
			// Series are matched by group id, so series of other groups are skipped, and the
			// output keeps the response order.
			foreach (var gachaSeriesDataRecord in initialLoadData.gachaSeriesList)
			{
				//所属するシリーズを取得
				if (this.gachaGroupRecord.gachaGroupId == gachaSeriesDataRecord.gachaGroupId)
				{
					//シリーズモデル作成
					var gachaSeriesModel = new GachaSeriesModel(GachaSeriesMstModelRepository.Instance.GetByMstId(gachaSeriesDataRecord.gachaSeriesMstId), null, null);
					//シリーズ単位のGachaDataを取得
					var gachaDataModelList = new List<GachaDataModel>();
					// Records are matched by series master id. The assignment inside this loop
					// leaves the last match's count, which the line after the loop replaces with
					// the first match's count.
					foreach (var gachaDataRecord in initialLoadData.gachaList)
					{
						if (gachaDataRecord.gachaSeriesMstId == gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId)
						{
							var gachaDataModel = new GachaDataModel(gachaDataRecord);
							gachaDataModelList.Add(gachaDataModel);

							gachaSeriesModel.itemNum = gachaDataModel.gachaDataRecord.itemNum;
						}
					}
					//操作対象ガチャシリーズにチケット数を与える
					gachaSeriesModel.itemNum = gachaDataModelList[0].gachaDataRecord.itemNum;
					// The element 0 read above requires at least one matching data record per
					// series. Only the first two records are compared: with counts 3, 3, 5 no
					// warning is logged, and with 3, 5 one is.
					if (gachaDataModelList.Count > 1)
					{
						if (gachaDataModelList[0].gachaDataRecord.itemNum != gachaDataModelList[1].gachaDataRecord.itemNum)
						{
							Debug.LogWarning("チケット数が一致していない。シリーズid " + gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId);
						}
					}


					//シリーズ単位のピックアップモデルを取得
					var gachaPickupMstModelList = new List<GachaPickupDataModel>();
					// Pickup records are matched the same way, so a series with none gets an empty
					// array.
					foreach (var gachaPickupDataRecord in initialLoadData.gachaPickupList)
					{
						if (gachaPickupDataRecord.gachaSeriesMstId == gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId)
						{
							var gachaPickupMstModel = new GachaPickupDataModel(gachaPickupDataRecord);
							gachaPickupMstModelList.Add(gachaPickupMstModel);
						}
					}
					//操作対象ガチャシリーズにピックアップとガチャをわたす
					gachaSeriesModel.gachaPickupMstModelList = gachaPickupMstModelList.ToArray();
					gachaSeriesModel.gachaDataModelList = gachaDataModelList.ToArray();
					gachaSeriesModelList.Add(gachaSeriesModel);
				}
			}
			// Empty when no series in the response belongs to this group.
			this.gachaSeriesModelList = gachaSeriesModelList.ToArray();
		}
	}

	public class GachaGroupModelFactory : AriesSingleton<GachaGroupModelFactory>
	{
		public GachaGroupModel Create(GachaGroupRecord gachaGroupRecord, GetGachaTopRes initialLoadData)
		{
			return new GachaGroupModel(gachaGroupRecord, initialLoadData);
		}
	}
}
