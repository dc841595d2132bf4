/*
 * Turns rows of the locally stored mission title master table into models through the factory
 * singleton, returning either every row or the row matching one id.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Mission
{
	public class MissionTitleMstModelRepository : AriesSingleton<MissionTitleMstModelRepository>
	{
		public IEnumerable<MissionTitleMstModel> GetMissionTitleMstModelList ()
		{
			IEnumerable<MissionTitleMstRecord> missionTitleMstRecordList = Rdb.Instance.GetDataSync<MissionTitleMstRecord> ();
			// ToList runs the factory once per row right away, so enumerating the result again
			// creates no new models.
			return missionTitleMstRecordList.Select (record => {
				return MissionTitleMstModelFactory.Instance.Create (record);
			}).ToList ();
		}

		public MissionTitleMstModel GetByMissionTitleMstId (int missionTitleMstId)
		{
			MissionTitleMstRecord missionTitleMstRecord = Rdb.Instance.GetDataSync<MissionTitleMstRecord> ()
				.Find (record => (record.missionTitleMstId == missionTitleMstId));
			return MissionTitleMstModelFactory.Instance.Create (missionTitleMstRecord);
		}
	}
}
