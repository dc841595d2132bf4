/*
 * Wraps one medal-trade series master record. IsValid fails for any deleted record, and otherwise
 * DateUtil.AreBothDatesValid on startTime and endTime decides.
 */
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeSeriesMstModel
    {
        public MedalTradeSeriesMstRecord medalTradeSeriesMstRecord;

        public MedalTradeSeriesMstModel (MedalTradeSeriesMstRecord medalTradeSeriesMstRecord) {
            this.medalTradeSeriesMstRecord = medalTradeSeriesMstRecord;
        }

        public bool IsValid () {
            return !medalTradeSeriesMstRecord.isDeleted && DateUtil.AreBothDatesValid(medalTradeSeriesMstRecord.startTime, medalTradeSeriesMstRecord.endTime);
        }
    }
}
