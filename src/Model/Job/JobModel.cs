/*
 * Pairs a job master model with its job data model; JobModelRepository may pass a null master
 * model when no master row matches.
 */
namespace Alice.Model.Job
{
    /// <summary>
    /// ジョブモデルクラス
    /// </summary>
    public class JobModel
    {
        public JobMstModel jobMstModel;
        public JobDataModel jobDataModel;

        public JobModel(JobMstModel jobMstModel, JobDataModel jobDataModel)
        {
            this.jobMstModel = jobMstModel;
            this.jobDataModel = jobDataModel;
        }
    }
}
