/*
 * Reads banner master records from the local Rdb and wraps them as BannerDataModel through the
 * factory, either as the currently active list or by id. A debug helper deletes every stored
 * banner record.
 */
using Alice.Model.Banner;
using Alice.Data.Mst;
using Aries.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;

namespace Alice.Model.Banner
{
	public class BannerDataModelRepository : AriesSingleton<BannerDataModelRepository>
	{
		/// <summary>
		/// 時間内のBannerMstRecord一覧を取得
		/// </summary>
		/// <returns></returns>
		public IEnumerable<BannerDataModel> GetBannerDataModelList(DateTime nowTime)
		{
			IEnumerable<BannerMstRecord> records = AriesSingleton<Rdb>.Instance.GetDataSync<BannerMstRecord>();
			// DateTime.MinValue means no bound on that side, and both bounds are strict, so with
			// endTime 10:00 a banner shows at 09:59 but not at 10:00; deleted records are always
			// dropped.
			IEnumerable<BannerMstRecord> recordsFiltered =
				records.Where(record => (record.startTime == DateTime.MinValue || record.startTime < nowTime) &&
										   (record.endTime == DateTime.MinValue || record.endTime > nowTime) &&
										   !record.isDeleted);

			// Select is deferred, so each enumeration of the result creates fresh model objects.
			return recordsFiltered
				.Select(bannerMstRecord => AriesSingleton<BannerDataModelFactory>.Instance.Create(bannerMstRecord));
		}

        /// <summary>
        /// bannerMstIdを指定してBannerMstRecord取得
        /// </summary>
        /// <param name="bannerMstId">バナー毎のID</param>
        /// <returns></returns>
        public BannerDataModel GetByBannerMstId(int bannerMstId)
		{
			var bannerMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<BannerMstRecord>().Find(record => record.bannerMstId == bannerMstId);

			return AriesSingleton<BannerDataModelFactory>.Instance.Create(bannerMstRecord);
		}

        public void DebugDeleteBannerMstRecord()
        {
            AriesSingleton<Rdb>.Instance.DeleteAll<BannerMstRecord>();
        }
	}
}
