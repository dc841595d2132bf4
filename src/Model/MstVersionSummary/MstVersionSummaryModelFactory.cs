/*
 * Creates a new MstVersionSummaryModel for each call with no caching, passing the record through
 * unchanged even when it is null.
 */
using Alice.Data.MstVersionSummary;
using Aries.Common;

namespace Alice.Model.MstVersionSummary
{
    /// <summary>
    /// マスターバージョンサマリーモデルのファクトリー
    /// </summary>
    public class MstVersionSummaryModelFactory : AriesSingleton<MstVersionSummaryModelFactory>
    {
        #region public Method
        /// <summary>
        /// マスターバージョンサマリーモデルの作成
        /// </summary>
        public MstVersionSummaryModel Create(MstVersionSummaryRecord mstVersionSummaryRecord)
        {
            return new MstVersionSummaryModel(mstVersionSummaryRecord);
        }

        #endregion
    }
}
