/*
 * Holds one JobDataRecord in a public field; the repository treats a null record as data not yet
 * fetched.
 */
using Alice.Data.Job;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブデータモデルクラス
    /// </summary>
    public class JobDataModel
    {
        public JobDataRecord jobDataRecord;
        public JobDataModel(JobDataRecord jobDataRecord)
        {
            this.jobDataRecord = jobDataRecord;
        }
    }
}
