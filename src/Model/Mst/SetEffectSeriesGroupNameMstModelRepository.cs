/*
 * Reads every set effect series group name record from the local Rdb store and wraps each one
 * through the factory singleton.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Core.Local;
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Mst
{
    /// <summary>
    /// マスターデータモデル - セットシリーズ名リポジトリ
    /// </summary>
    public class SetEffectSeriesGroupNameMstModelRepository : AriesSingleton<SetEffectSeriesGroupNameMstModelRepository>
    {
        /// <summary>
        /// 全件取得
        /// </summary>
        public IEnumerable<SetEffectSeriesGroupNameMstModel> GetAll()
        {
            var setEffectSeriesGroupNameMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<SetEffectSeriesGroupNameMstRecord>();
            // The sequence is lazy: models are created on enumeration, and each enumeration makes
            // new instances.
            return setEffectSeriesGroupNameMstRecordList.Select(rec => AriesSingleton<SetEffectSeriesGroupNameMstModelFactory>.Instance.Create(rec));
        }
    }
}
