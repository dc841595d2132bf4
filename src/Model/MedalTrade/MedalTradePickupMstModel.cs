/*
 * Wraps one medal-trade pickup master record and exposes its pickupSkillType. IsValid fails for
 * any deleted record regardless of dates; for the rest, DateUtil.AreBothDatesValid on startTime
 * and endTime decides.
 */
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade
{
    public class MedalTradePickupMstModel
    {
        public MedalTradePickupMstRecord medalTradePickupMstRecord;

        public MedalTradePickupMstModel (MedalTradePickupMstRecord medalTradePickupMstRecord) {
            this.medalTradePickupMstRecord = medalTradePickupMstRecord;
        }

        public int PickupSkillType {
            get {
                return medalTradePickupMstRecord.pickupSkillType;
            }
        }

        public bool IsValid () {
            return !medalTradePickupMstRecord.isDeleted && DateUtil.AreBothDatesValid(medalTradePickupMstRecord.startTime, medalTradePickupMstRecord.endTime);
        }
    }
}
