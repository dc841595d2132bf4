/*
 * Creates a new JobDataModel for each call, passing the record through unchanged even when it is
 * null.
 */
using Alice.Data.Job;
using Aries.Common;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブデータモデルのファクトリー
    /// </summary>
    public class JobDataModelFactory : AriesSingleton<JobDataModelFactory>
    {
        #region public Method
        /// <summary>
        /// ジョブデータモデルの作成
        /// </summary>
        public JobDataModel Create(JobDataRecord jobDataRecord)
        {
            return new JobDataModel(jobDataRecord);
        }
        #endregion
    }
}
