/*
 * Serves set effect series master data from the local Rdb store and wraps each record through
 * SetEffectSeriesMstModelFactory. GetAll yields a lazy sequence, and GetContainsSetEffectSeriesId
 * builds on it, so each lookup reloads the table and creates models one by one until the first
 * match.
 */
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using System.Linq;

namespace Alice.Model.Card
{
    /// <summary>
    /// セットモデルリポジトリ
    /// </summary>
    public class SetEffectSeriesMstModelRepository : AriesSingleton<SetEffectSeriesMstModelRepository>
    {
        /// <summary>
        /// 全件取得
        /// </summary>
        public IEnumerable<SetEffectSeriesMstModel> GetAll()
        {
            var setEffectSeriesMstRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<SetEffectSeriesMstRecord>();
            return setEffectSeriesMstRecordList.Select(setEffectSeriesMstRecord => AriesSingleton<SetEffectSeriesMstModelFactory>.Instance.Create(setEffectSeriesMstRecord));
        }

        /// <summary>
        /// セットエフェクトシリーズのマスターIDから
        /// 該当セットモデルを取得
        /// </summary>
        /// <param name="setEffectSeriesId">セットエフェクトシリーズのマスターID</param>
        public SetEffectSeriesMstModel GetContainsSetEffectSeriesId(int setEffectSeriesId)
        {
            // Returns null when no model has the ID, and when IDs repeat, the first one in store
            // order wins.
            return GetAll().FirstOrDefault(mst => mst.SetEffectSeriesMstId == setEffectSeriesId);
        }
    }
}
