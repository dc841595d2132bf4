/*
 * Creates a new JobModel from the two models given, passing either one through unchanged even when
 * it is null.
 */
using Aries.Common;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブモデルのファクトリー
    /// </summary>
    public class JobModelFactory : AriesSingleton<JobModelFactory>
    {
        #region public Method

        /// <summary>
        /// ジョブモデルの作成
        /// </summary>
        public JobModel Create(JobMstModel jobMstModel, JobDataModel jobDataModel)
        {
            return new JobModel(jobMstModel, jobDataModel);
        }

        #endregion
    }
}
