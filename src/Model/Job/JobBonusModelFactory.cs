/*
 * Creates a new JobBonusModel for each call, passing the record through unchanged even when it is
 * null.
 */
using Alice.Data.Job;
using Aries.Common;

namespace Alice.Model.Job
{
    /// <summary>
    /// 転職ボーナスモデルのファクトリー
    /// </summary>
    public class JobBonusModelFactory : AriesSingleton<JobBonusModelFactory>
    {
        #region public Method
        /// <summary>
        /// 転職ボーナスデータモデルの作成
        /// </summary>
        public JobBonusModel Create(JobBonusRecord jobDataRecord)
        {
            return new JobBonusModel(jobDataRecord);
        }
        #endregion
    }
}
