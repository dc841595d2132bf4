/*
 * Wraps a mission data record. IsValid treats a status of exactly 1 as invalid, so every other
 * status, including 0, counts as valid.
 */
using Alice.Data.Mission;
using Aries.Common;

namespace Alice.Model.Mission
{
    public class MissionDataModel
    {
        private const int invalidMissionDataCode = 1;
        public MissionDataRecord missionDataRecord;
        public MissionDataModel(MissionDataRecord missionDataRecord) {
            this.missionDataRecord = missionDataRecord;
        }
        public bool IsValid() {
            return missionDataRecord.status != invalidMissionDataCode;
        }
    }
}
