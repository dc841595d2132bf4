using Alice.Data.Mst;
using Alice.Model.Banner;
using RenvaNix.Util;

namespace Alice.Model.Mission
{
	/// <summary>
	/// 報酬称号を格納するWrapperクラス
	/// </summary>
    public class MissionTitleMstModel
    {
		/// <summary>
		/// 報酬称号を格納するDB
		/// </summary>
		public MissionTitleMstRecord missionTitleMstRecord;

		/// <summary>
		/// 報酬称号を格納するWrapperクラス
		/// </summary>
		/// <param name="record">Record.</param>
		public MissionTitleMstModel(MissionTitleMstRecord record) {
			// The record is stored as given and may be null.
			missionTitleMstRecord = record;
		}
    }
}
