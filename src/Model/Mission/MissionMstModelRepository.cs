/*
 * Builds MissionMstModel objects from MissionMstRecord rows that Rdb returns synchronously, using
 * MissionMstModelFactory.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Alice.Net.Http.Mission;


using RenvaNix.Core.Local;
using Aries.Common;
using UniRx;
using UnityEngine;
using Aries.Http;
using Alice.Model.Common;

namespace Alice.Model.Mission
{
    public class MissionMstModelRepository : AriesSingleton<MissionMstModelRepository>
    { 
        public IEnumerable<MissionMstModel> GetMissionMstModelList() {
            var missionMstModelList = Rdb.Instance.GetDataSync<MissionMstRecord>();
            // Select is deferred, so models are created on each enumeration. Separate passes give
            // new instances that still compare equal by missionMstId.
            return missionMstModelList.Select(record => {
                return MissionMstModelFactory.Instance.Create(record);
            });
        }

        public MissionMstModel GetByMissionMstId(int missionMstId) {
			// Find takes the first record with the given missionMstId.
			return MissionMstModelFactory.Instance.Create(
				Rdb.Instance.GetDataSync<MissionMstRecord>().Find(record => record.missionMstId == missionMstId));
		}
    }
}
