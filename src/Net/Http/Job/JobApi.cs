/*
 * Wraps the job endpoints as static MessagePack POST calls, each pairing a URL constant with a
 * request and response type. Replies for the job list, job bonus and set-job calls are written to
 * the local Rdb store before the caller's callback runs. Delegate.Combine invokes the caching
 * handler first and the callback second. Job data and role data are passed to the callback without
 * caching, and errors go to onError unchanged.
 */
using System;
using System.Collections.Generic;

using RenvaNix.Core.Local;

using Aries.Common;
using Aries.Http;

using Alice.Data.Character;
using Alice.Data.Job;
using Alice.Data.User;
using Alice.Manager;
using Alice.Net.Http.Common;

using MsgPack;
using MsgPack.Serialization;


namespace Alice.Net.Http.Job
{
    /// <summary>
    /// ジョブAPI.
    /// </summary>
    public class JobApi
    {
        const string GetJobDataUrl = "/api/job/get_job_data";

        const string GetJobDataListUrl = "/api/job/get_job_data_list";

        const string GetRoleDataUrl = "/api/job/get_role_data";

        const string GetJobBonusUrl = "/api/job/get_job_bonus";

        const string SetJobUrl = "/api/job/set_job";

        [MsgpackTypemap]
        public class GetJobDataReq : AppReqBase
        {
            /// <summary>
            /// Master id of the job to fetch; GetJobData sends it without validation.
            /// </summary>
            public int jobMstId;
        }


        [MsgpackTypemap]
        public class GetJobDataRes : AppResBase
        {
            public JobDataRecord jobData;
        }


        /// <summary>
        /// ジョブデータを取得
        /// </summary>
        public static void GetJobData(
            int jobMstId,
            Action<GetJobDataRes> callback,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            var req = new GetJobDataReq();
            req.jobMstId = jobMstId;
            // Only forwards the reply. The callback is invoked without a null check, so callers
            // must pass a non-null one.
            Action<GetJobDataRes> orgSuccess = res =>
            {
                callback(res);
            };

            AppMsgPackDataApi.Post<GetJobDataReq, GetJobDataRes>(
                GetJobDataUrl,
                req,
                orgSuccess,
                onError);
        }    
            

        [MsgpackTypemap]
        public class GetJobDataListRes : AppResBase
        {
            public JobDataRecord[] jobDataList;
        }


        /// <summary>
        /// ジョブデータ 一覧を取得
        /// </summary>
        public static ITelvonexAPI GetJobDataList(
            Action<GetJobDataListRes> callback,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            // Replaces every local JobDataRecord with the reply. Clearing first means records
            // missing from the new list do not remain. This runs before callback, so the callback
            // reads the refreshed table.
            Action<GetJobDataListRes> orgSuccess = res =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<JobDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            // Returns the handle produced by Post. The other methods in this class discard it.
            return AppMsgPackDataApi.Post<GetJobDataListRes>(
                GetJobDataListUrl,
                (Action<GetJobDataListRes>)Delegate.Combine(orgSuccess, callback),
                onError);
        }      

        [MsgpackTypemap]
        public class GetJobRoleDataRes : AppResBase
        {
            /// <summary>
            /// The three record arrays arrive in one reply. GetJobRoleData stores none of them
            /// locally.
            /// </summary>
            public JobRoleRecord[] jobRole;
            public QuestParameterRecord[] questParameter;
            public GvgParameterRecord[] gvgParameter;
        }

        /// <summary>
        /// ジョブロール一覧を取得
        /// </summary>
        public static void GetJobRoleData(
            Action<GetJobRoleDataRes> callback,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            // Forwards the reply unchanged. As in GetJobData, callback is called without a null
            // check and must be non-null.
            Action<GetJobRoleDataRes> orgSuccess = res =>
            {
                callback(res);
            };

            AppMsgPackDataApi.Post<GetJobRoleDataRes>(
                GetRoleDataUrl,
                orgSuccess,
                onError);
        }

        [MsgpackTypemap]
        public class GetJobBonusRes : AppResBase
        {
            public JobBonusRecord jobBonus;
        }

        /// <summary>
        /// ジョブ特性一覧を取得
        /// </summary>
        public static void GetJobBonus(
            Action<GetJobBonusRes> callback,
            Action<IEnumerable<TelvonexResError>> onError = null
            )
        {
            Action<GetJobBonusRes> orgSuccess = res =>
            {
                // Follows the same clear-then-register order as GetJobDataList, for JobBonusRecord
                // rows, before callback runs.
                AriesSingleton<Rdb>.Instance.DeleteAll<JobBonusRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            AppMsgPackDataApi.Post<GetJobBonusRes>(
                GetJobBonusUrl,
                (Action<GetJobBonusRes>)Delegate.Combine(orgSuccess, callback),
                onError);
        }

        [MsgpackTypemap]
        public class SetJobReq : AppReqBase
        {
            /// <summary>
            /// Master id of the job to switch to. SetJob sends it unchanged.
            /// </summary>
            public int jobMstId;
        }

        [MsgpackTypemap]
        public class SetJobRes : AppResBase
        {
            public UserDataRecord userData;
        }

        /// <summary>
        /// ジョブを設定
        /// </summary>
        public static void SetJob(
            int jobMstId,
            Action<SetJobRes> callback,
            Action<IEnumerable<TelvonexResError>> onError
            )
        {
            var req = new SetJobReq();
            req.jobMstId = jobMstId;
            // The reply carries the updated user record. The local UserDataRecord table is emptied
            // and refilled from it before callback runs, so later reads see the new job. Unlike
            // the getters above, onError has no default here and must be given.
            Action<SetJobRes> orgSuccess = res =>
            {
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };

            AppMsgPackDataApi.Post<SetJobReq, SetJobRes>(
                SetJobUrl,
                req,
                (Action<SetJobRes>)Delegate.Combine(orgSuccess, callback),
                onError);
        }
    }
}
