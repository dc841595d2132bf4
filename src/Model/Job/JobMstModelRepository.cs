/*
 * Reads JobMstRecord rows from the local Rdb store and wraps them with JobMstModelFactory; nothing
 * here contacts the server. GetByJobId always returns a new model, even when no row has the id.
 * The debug method deletes all rows.
 */
using Alice.Data.Mst;
using Alice.Net.Http.Job;
using Alice.Util;
using Aries.Common;
using Aries.Http;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブマスタモデルのリポジトリ
    /// </summary>
    public class JobMstModelRepository : AriesSingleton<JobMstModelRepository>
    {
        #region Public Method

        /// <summary>
        /// すべてのジョブマスタモデルの取得
        /// </summary>
        public List<JobMstModel> GetAll()
        {
            // Reads every JobMstRecord row, in the store's order.
            var jobMstaRecordList = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<JobMstRecord>();
            var modelList = jobMstaRecordList.Select(
                jobMstRecord =>
                {
                    return AriesSingleton<JobMstModelFactory>.Instance.Create(jobMstRecord);
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// ジョブマスタのレコードからモデルを取得する
        /// </summary>
        public JobMstModel GetByJobId(int jobMstId)
        {
            // All rows are loaded and searched in memory; Find gives the first row with the id, or
            // the default value when there is none.
            var jobMstRecord = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<JobMstRecord>().Find(
                (record) =>
                {
                    return record.jobMstId == jobMstId;
                });

            return AriesSingleton<JobMstModelFactory>.Instance.Create(jobMstRecord);
        }
        #endregion

        #region DebugString
        #region DebugReset

        /// <summary>
        /// ジョブマスタのレコードを削除する
        /// </summary>
        public void DebugDeleteJobMstRecord()
        {
            // Removes every JobMstRecord row.
            AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<JobMstRecord>();
        }
        #endregion
        #endregion
    }
}
