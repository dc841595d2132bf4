/*
 * Holds one JobMstRecord in a public field, which is null when no master row matched the lookup.
 */
using Alice.Data.Mst;

namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブマスタモデルクラス
    /// </summary>
    public class JobMstModel
    {
        public JobMstRecord jobMstRecord;

        public JobMstModel(JobMstRecord jobMstRecord)
        {
            this.jobMstRecord = jobMstRecord;
        }
    }
}
