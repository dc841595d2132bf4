/*
 * Serves JobDataRecord rows from the local Rdb as JobDataModel objects, and requests the full list
 * through JobApi.GetJobDataList when the needed data is not stored. Both coroutines follow the
 * same steps: read the store, start the request only if nothing usable is there, read the store
 * again in the success handler, wait, then pass the result to the callback. When a request fails
 * and an onError handler was given, that handler receives the errors and the callback is skipped.
 * Without an onError handler the callback still runs, with whatever was read before the request.
 * GetByJobId is private and only GetJobDataModel uses it.
 */
using Alice.Net.Http.Job;
using Alice.Util;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using Alice.Data.Job;
using Alice.Model.Deck;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブのデータ情報モデルのリポジトリ
    ///
    /// サーバーからすでに取得したデータはRdbに保存されており、
    /// ここでは、ジョブデータ情報がRdbに保存されていなければ読み込みを発生させ
    /// ジョブデータ情報がRdbに保存されていればデータを取得する
    /// </summary>
    public class JobDataModelRepository : AriesSingleton<JobDataModelRepository>
    {
        #region Public Method

        /// <summary>
        /// すべてのジョブデータモデルの取得
        /// </summary>
        public List<JobDataModel> GetAll()
        {
            // Reads every JobDataRecord row with no filter.
            var jobDataRecordList = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<JobDataRecord>();
            var modelList = jobDataRecordList.Select(
                jobDataRecord =>
                {
                    return AriesSingleton<JobDataModelFactory>.Instance.Create(jobDataRecord);
                }).ToList();

            return modelList;
        }

        /// <summary>
        /// すべてのジョブデータモデルを取得する
        /// </summary>
        public IEnumerator GetAllJobDataModel(System.Action<List<JobDataModel>> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var jobDataModelList = GetAll();
            // isDone starts true when rows are already stored, so the wait passes without any
            // request.
            var isDone = !jobDataModelList.IsNullOrEmpty();
            var isError = false;
            if(jobDataModelList.IsNullOrEmpty())
            {
                // Requests the whole job data list; the response object is not read, and the
                // result comes from the store.
                JobApi.GetJobDataList(
                    res =>
                    {
                        jobDataModelList = GetAll();
                        isDone = true;
                        // GetAll never returns null, so this log line never fires. An empty result
                        // is still handed to the callback below.
                        if (jobDataModelList == null)
                        {
                            Debug.Log("ジョブデータが存在しません。");
                        }
                    }, errors =>
                    {
                        // Both handlers set isDone, so isError is what lets the code after the
                        // wait tell a failure from a success.
                        isError = true;
                        isDone = true;
                        if (onError != null) onError(errors);
                    });
            }

            // Waits until the fetch has either answered or failed.
            yield return new WaitWhile(() => !isDone);
            // Example: on failure with onError given, the errors went to onError and the callback
            // is skipped; on failure without onError, the callback gets the empty list read at the
            // start.
            if (isError && onError != null) yield break;
            callback(jobDataModelList);
        }

        /// <summary>
        /// ジョブIDからジョブデータモデルを取得する
        /// </summary>
        private JobDataModel GetByJobId(int jobMstId)
        {
            // The filter is passed to the store, and the first matching row is used.
            var jobDataRecord = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<JobDataRecord>(
                (record) => record.jobMstId == jobMstId).FirstOrDefault();

            // When no row has the id, a null record is wrapped, and GetJobDataModel checks for
            // that case.
            return AriesSingleton<JobDataModelFactory>.Instance.Create(jobDataRecord);
        }

        /// <summary>
        /// ジョブデータのレコードから、モデルを作成
        /// </summary>
        /// <param name="jobData"></param>
        /// <returns></returns>
        public JobDataModel GetByRecord(JobDataRecord jobData)
        {
            // Wraps a record the caller already holds, without any store lookup.
            return AriesSingleton<JobDataModelFactory>.Instance.Create(jobData);
        }

        /// <summary>
        /// ジョブデータモデルを取得する
        /// </summary>
        public IEnumerator GetJobDataModel(int currentJobMstId, System.Action<JobDataModel> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var jobDataModel = GetByJobId(currentJobMstId);
            var isModelDone = !(jobDataModel == null || jobDataModel.jobDataRecord == null);
            var isModelError = false;
            if (jobDataModel == null || jobDataModel.jobDataRecord == null)
            {
                JobApi.GetJobDataList(
                    res =>
                    {
                        // The id is looked up again after the full list arrives; if the list lacks
                        // that id, the model again wraps a null record, and the null check below
                        // does not catch that case.
                        jobDataModel = GetByJobId(currentJobMstId);
                        isModelDone = true;
                        if (jobDataModel == null)
                        {
                            Debug.Log("ジョブデータが存在しません。");
                        }
                    }, errors =>
                    {
                        isModelError = true;
                        isModelDone = true;
                        if (onError != null) onError(errors);
                    });
            }

            // Waits until the fetch has either answered or failed.
            yield return new WaitWhile(() => !isModelDone);
            // Uses the same skip-or-call rule as GetAllJobDataModel.
            if (isModelError && onError != null) yield break;
            callback(jobDataModel);
        }
        #endregion

        #region DebugString
        #region DebugReset

        /// <summary>
        /// ジョブデータのレコードを削除する
        /// </summary>
        public void DebugDeleteJobDataRecord()
        {
            // Removes every JobDataRecord row, so the next coroutine call requests the list again.
            AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<JobDataRecord>();
        }
        #endregion
        #endregion
    }
}
