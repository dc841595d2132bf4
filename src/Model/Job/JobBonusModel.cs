/*
 * Holds one JobBonusRecord in a public field; the repository treats a null record as not yet
 * fetched.
 */
using Alice.Data.Job;
namespace Alice.Model.Job
{
    /// <summary>
    /// 転職ボーナスモデルクラス
    /// </summary>
    public class JobBonusModel
    {
        public JobBonusRecord jobBonusRecord;

        public JobBonusModel(JobBonusRecord jobDataRecord)
        {
            this.jobBonusRecord = jobDataRecord;
        }
    }
}
