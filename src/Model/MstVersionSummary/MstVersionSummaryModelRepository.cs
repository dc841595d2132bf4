/*
 * Reads MstVersionSummaryRecord rows from the local Rdb store and wraps each one in a
 * MstVersionSummaryModel through the factory; nothing is fetched from the server.
 */
using Alice.Data.MstVersionSummary;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.MstVersionSummary
{
    /// <summary>
    /// マスターバージョンサマリーモデルのリポジトリ
    /// </summary>
    public class MstVersionSummaryModelRepository : AriesSingleton<MstVersionSummaryModelRepository>
    {
        #region Public Method

        /// <summary>
        /// マスターバージョンサマリーモデル一覧の取得
        /// </summary>
        /// <returns></returns>
        public List<MstVersionSummaryModel> GetAll()
        {
            // Reads every row with no filter, in the store's order.
            var mstVersionSummaryRecordList = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<MstVersionSummaryRecord>();
            var modelList = mstVersionSummaryRecordList.Select(
                mstVersionSummaryRecord =>
                {
                    return AriesSingleton<MstVersionSummaryModelFactory>.Instance.Create(mstVersionSummaryRecord);
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// マスターバージョンサマリーモデルの取得
        /// </summary>
        /// <returns></returns>
        public MstVersionSummaryModel GetByMstTableId(int mstTableId)
        {
            // The filter is passed to the store and the first matching row is used. When none
            // matches, a null record is wrapped, so callers should check mstVersionSummaryRecord
            // rather than the model.
            var mstVersionSummaryRecord = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<MstVersionSummaryRecord>(record => record.mstTableId == mstTableId).FirstOrDefault();

            return AriesSingleton<MstVersionSummaryModelFactory>.Instance.Create(mstVersionSummaryRecord);
        }

        #endregion
    }
}
