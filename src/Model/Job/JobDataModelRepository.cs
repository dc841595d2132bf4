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
            // An empty table starts a fetch of the whole job data list.
            if(jobDataModelList.IsNullOrEmpty())
            {
                JobApi.GetJobDataList(
                    res =>
                    {
                        jobDataModelList = GetAll();
                        // GetAll never returns null, so this log line never fires. An empty result
                        // instead leaves the wait below running.
                        if (jobDataModelList == null)
                        {
                            Debug.Log("ジョブデータが存在しません。");
                        }
                    }, onError);
            }

            // Waits until at least one job exists. On an error or an empty response it never
            // finishes.
            yield return new WaitWhile(() => jobDataModelList.IsNullOrEmpty());
            callback(jobDataModelList);
        }

        /// <summary>
        /// ジョブIDからジョブデータモデルを取得する
        /// </summary>
        private JobDataModel GetByJobId(int jobMstId)
        {
            // Looks for the first stored record whose jobMstId matches; null when none does.
            var jobDataRecord = AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.GetDataSync<JobDataRecord>(
                (record) => record.jobMstId == jobMstId).FirstOrDefault();

            return AriesSingleton<JobDataModelFactory>.Instance.Create(jobDataRecord);
        }

        /// <summary>
        /// ジョブデータのレコードから、モデルを作成
        /// </summary>
        /// <param name="jobData"></param>
        /// <returns></returns>
        public JobDataModel GetByRecord(JobDataRecord jobData)
        {
            return AriesSingleton<JobDataModelFactory>.Instance.Create(jobData);
        }

        /// <summary>
        /// ジョブデータモデルを取得する
        /// </summary>
        public IEnumerator GetJobDataModel(int currentJobMstId, System.Action<JobDataModel> callback, System.Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var jobDataModel = GetByJobId(currentJobMstId);
            // The model is never null here, so whether a fetch happens depends only on the wrapped
            // record.
            if (jobDataModel == null || jobDataModel.jobDataRecord == null)
            {
                JobApi.GetJobDataList(
                    res =>
                    {
                        jobDataModel = GetByJobId(currentJobMstId);
                        if (jobDataModel == null)
                        {
                            Debug.Log("ジョブデータが存在しません。");
                        }
                    }, onError);
            }

            // A job id the server does not return leaves this waiting forever.
            yield return new WaitWhile(() => jobDataModel == null || jobDataModel.jobDataRecord == null);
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
            // Clears the stored job data, so the next lookup has to fetch from the server.
            AriesSingleton<RenvaNix.Core.Local.Rdb>.Instance.DeleteAll<JobDataRecord>();
        }
        #endregion
        #endregion
    }
}
