/*
 * Client calls for missions: fetching mission data, which replaces every locally stored mission
 * record, and claiming rewards for a list of completed missions, which stores returned user data
 * and refreshes the header's crystal and gold display. The requests and responses are MessagePack
 * types declared further down. Both calls post through AppMsgPackDataApi.Post and call back after
 * their local updates.
 */
using Alice.Data.Item;
using Alice.Data.Mission;
using Alice.Data.User;
using Alice.Model.User;
using Alice.Net.Http.Common;
using Alice.View.Common.Header;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Mission
{

    public class MissionApi
    {
        private const string getMissionDataUrl = "/api/mission/get_mission_data";
        private const string getMissionRewardUrl = "/api/mission/get_mission_reward";

        public static void GetMissionDataList(Action<GetMissionDataRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<GetMissionDataRes> onSuccess = res =>
            {
                // Existing mission records are removed before the response is registered, so the
                // local set matches what the server returned.
                AriesSingleton<Rdb>.Instance.DeleteAll<MissionDataRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
                callback(res);
            };

            AppMsgPackDataApi.Post(getMissionDataUrl, onSuccess, onError);
        }

        public static void GetMissionReward(List<int> completedMissionList, Action<GetMissionRewardRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<GetMissionRewardRes> onSuccess = res =>
            {
                // User data is stored and the header refreshed only when the response includes it;
                // the header is set up after the store, from UserModelRepository's own user. The
                // response's missionDataRecordList is not written locally here.
                if (res.useData != null)
                {
                    AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.useData);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<HeaderCanvas>.Instance.SetupCrystalAndGold(AriesSingleton<UserModelRepository>.Instance.GetOwn());
                }
                callback(res);
            };

            MissionDataListReq req = new MissionDataListReq(completedMissionList);
            AppMsgPackDataApi.Post(getMissionRewardUrl, req, onSuccess, onError);
        }

    }
}
namespace Alice.Net.Http.Mission
{
    [MsgpackTypemap]
    public class MissionDataListReq : AppReqBase
    {
        /// <summary>
        /// The list is copied into distributeMstId, so for example [3, 7] becomes {3, 7}; a null
        /// list throws NullReferenceException.
        /// </summary>
        public MissionDataListReq(List<int> completedMissionIds)
        {
            distributeMstId = completedMissionIds.ToArray();
        }

        public int[] distributeMstId { get; set; }
    }

    [MsgpackTypemap]
    public class GetMissionDataRes : AppResBase
    {
        public MissionDataRecord[] missionDataRecordList;
    }

    [MsgpackTypemap]
    public class GetMissionRewardRes : AppResBase
    {
        public bool success;
        public string message;
        public MissionDataRecord[] missionDataRecordList;
        public UserDataRecord useData;
    }
}
