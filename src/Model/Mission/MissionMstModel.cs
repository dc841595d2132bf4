/*
 * Wraps one mission master record. Equality and hashing use only missionMstId, and IsValid
 * requires activeView to equal 1 and the start and end times to pass DateUtil.AreBothDatesValid.
 */
using Alice.Data.Mst;
using Alice.Util;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using Aries.Common;

namespace Alice.Model.Mission
{
    public class MissionMstModel
    {
        private const int validMissionMstCode = 1;
        public MissionMstRecord missionMstRecord;

        public MissionMstModel(MissionMstRecord record) {
            this.missionMstRecord = record;
        }

        #region Equals

        /// <summary>
        /// Two models that wrap different records with the same missionMstId hash alike and compare
        /// equal, so a HashSet or Distinct keeps only one of them.
        /// </summary>
        public override int GetHashCode() {
            return missionMstRecord.missionMstId;
        }

        public override bool Equals(object obj) {
            return obj is MissionMstModel && Equals((MissionMstModel)obj);
        }

        public bool Equals(MissionMstModel model) {
            return missionMstRecord.missionMstId == model.missionMstRecord.missionMstId;
        }
        #endregion

        public bool IsValid() {
            return missionMstRecord.activeView == validMissionMstCode && DateUtil.AreBothDatesValid(missionMstRecord.startTime, missionMstRecord.endTime);
        }
    }
}
