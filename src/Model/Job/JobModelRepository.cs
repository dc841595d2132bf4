/*
 * Joins job data models with job master models by jobMstId to build JobModel pairs. The list
 * method loads all masters once from JobMstModelRepository and matches each data model in memory.
 * The public single-id method asks JobMstModelRepository for one master instead. Nothing here is
 * fetched or stored.
 */
using Alice.Data.Job;
using Alice.Data.Mst;
using Alice.Net.Http.Job;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブモデルのリポジトリ
    /// </summary>
    public class JobModelRepository : AriesSingleton<JobModelRepository>
    {
        #region Public Method
        /// <summary>
        /// ジョブマスタモデルからジョブIDを検索し 該当モデルを返す
        /// </summary>
        /// <param name="jobMstId">ジョブID</param>
        /// <param name="jobMstModelList">ジョブマスタモデル一覧</param>
        /// <returns></returns>
        private JobMstModel GetJobMstModel(int jobMstId, List<JobMstModel> jobMstModelList)
        {
            // Takes the first master whose record has the id, or null when none matches; a master
            // model in the list with a null record throws here.
            return jobMstModelList.Where(jobMstModel => jobMstModel.jobMstRecord.jobMstId == jobMstId).FirstOrDefault();
        }

        /// <summary>
        /// ジョブIDからモデルを取得する
        /// </summary>
        /// <param name="jobMstId">ジョブID</param>
        /// <param name="jobMstModelList">ジョブマスタモデル一覧</param>
        /// <param name="jobDataModel">ジョブデータモデル</param>
        /// <returns></returns>
        private JobModel GetJobModelById(int jobMstId, List<JobMstModel> jobMstModelList, JobDataModel jobDataModel)
        {
            var jobMstModel = GetJobMstModel(jobMstId, jobMstModelList);
            // jobMstModel may be null, and a JobModel is still created with it.
            return AriesSingleton<JobModelFactory>.Instance.Create(jobMstModel, jobDataModel);
        }

        /// <summary>
        /// ジョブIDからモデルを取得する
        /// </summary>
        /// <param name="jobMstId">ジョブID</param>
        /// <param name="jobDataModel">ジョブデータモデル</param>
        /// <returns></returns>
        public JobModel GetJobModelById(int jobMstId, JobDataModel jobDataModel)
        {
            // JobMstModelRepository.GetByJobId always returns a new model, so when the id is
            // missing the pair holds a model with no record instead of a null model.
            var jobMstModel = JobMstModelRepository.Instance.GetByJobId(jobMstId);
            return AriesSingleton<JobModelFactory>.Instance.Create(jobMstModel, jobDataModel);
        }

        /// <summary>
        /// ジョブマスモデルのリストを取得する
        /// </summary>
        /// <param name="jobDataModelList">ジョブデータモデル一覧</param>
        /// <returns></returns>
        public List<JobModel> GetJobModelList(List<JobDataModel> jobDataModelList)
        {
            List<JobModel> jobModelList = new List<JobModel>();
            // Masters are loaded once, then scanned for each data model: 20 data models against
            // 100 masters is up to 2000 comparisons.
            var jobMstModelList = JobMstModelRepository.Instance.GetAll();
            for (int i = 0; i < jobDataModelList.Count; i++)
            {
                JobDataModel jobDataModel = jobDataModelList[i];
                // Each data model must have a non-null record; the output keeps the input's order
                // and length.
                JobModel jobModel = GetJobModelById(jobDataModel.jobDataRecord.jobMstId, jobMstModelList, jobDataModel);
                jobModelList.Add(jobModel);
            }
            return jobModelList;
        }
        #endregion
    }
}
