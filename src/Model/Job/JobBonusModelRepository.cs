/*
 * Provides the single JobBonusRecord kept in the local Rdb as a JobBonusModel, and fetches it
 * through JobApi.GetJobBonus when the store has none. The coroutine checks the store, starts the
 * request only if needed, and reads the store again in the success handler. The debug method
 * empties the table, so the next coroutine call fetches again.
 */
using Alice.Data.Job;
using Alice.Net.Http.Job;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブボーナスモデルのリポジトリ
    /// </summary>
    public class JobBonusModelRepository : AriesSingleton<JobBonusModelRepository>
    {
        #region Public Method
        /// <summary>
        /// 転職ボーナスデータの取得
        /// </summary>
        public JobBonusModel Get()
        {
            // Only the first row is used; when the table is empty a null record is wrapped.
            var jobBonusRecord = AriesSingleton<Rdb>.Instance.GetDataSync<JobBonusRecord>().FirstOrDefault();
            return AriesSingleton<JobBonusModelFactory>.Instance.Create(jobBonusRecord);
        }

        /// <summary>
        /// 転職ボーナスレコードから、モデルを作成
        /// </summary>
        /// <param name="jobBonus"></param>
        /// <returns></returns>
        public JobBonusModel GetByRecord(JobBonusRecord jobBonus)
        {
            return AriesSingleton<JobBonusModelFactory>.Instance.Create(jobBonus);
        }

        /// <summary>
        /// ジョブボーナスデータモデルの取得
        /// </summary>
        public IEnumerator GetJobBonusModel(System.Action<JobBonusModel> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var jobBonusModel = Get();
            // fetching stays false when a record is already stored, so no request is made and the
            // wait passes at once.
            var fetching = false;
            if (jobBonusModel == null || jobBonusModel.jobBonusRecord == null)
            {
                fetching = true;
                JobApi.GetJobBonus(
                    res =>
                    {
                        // Reading the store again is how the fetched bonus reaches the caller; the
                        // response object is not read.
                        jobBonusModel = Get();
                        if (jobBonusModel == null)
                        {
                            Debug.Log("ジョブデータが存在しません。");
                        }
                        fetching = false;
                    }, errors =>
                    {
                        // On failure the callback below still runs, with the model read before the
                        // request, whose record is null.
                        fetching = false;
                        onError?.Invoke(errors);
                    });
            }

            // Waits until the fetch has finished, whether it succeeded or failed.
            yield return new WaitWhile(() => fetching);
            callback(jobBonusModel);
        }
        #endregion

        #region DebugString
        #region DebugReset

        /// <summary>
        /// ジョブボーナスのレコードを削除する
        /// </summary>
        public void DebugDeleteJobBonusRecord()
        {
            // Removes every JobBonusRecord row.
            AriesSingleton<Rdb>.Instance.DeleteAll<JobBonusRecord>();
        }
        #endregion
        #endregion
    }
}
