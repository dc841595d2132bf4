/*
 * Creates a new JobMstModel for each call, passing the record through unchanged even when it is
 * null.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブマスタモデルのファクトリー
    /// </summary>
    public class JobMstModelFactory : AriesSingleton<JobMstModelFactory>
    {
        #region public Method

        /// <summary>
        /// ジョブマスタモデルの作成
        /// </summary>
        public JobMstModel Create(JobMstRecord jobMstRecord)
        {
            return new JobMstModel(jobMstRecord);
        }
        #endregion
    }
}
