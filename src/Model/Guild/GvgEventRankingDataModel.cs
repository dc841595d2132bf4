/*
 * Wraps a GvG event ranking record and reads its integer entry flag as a boolean.
 */
using Aries.Common;

namespace Alice.Model.Guild
{
    public class GvgEventRankingDataModel
    {
        private Data.Guild.GvgEventRankingDataRecord gvgEventRankingDataRecord;
        public GvgEventRankingDataModel(Data.Guild.GvgEventRankingDataRecord gvgEventRankingDataRecord)
        {
            this.gvgEventRankingDataRecord = gvgEventRankingDataRecord;
        }
        
        public bool IsEntryUltimateBattle {
            get {
                // Only the value 1 counts as entered; 0 or any other value is false.
                return gvgEventRankingDataRecord.isEntryUltimateBattle == 1;
            }
        }
    }
}
