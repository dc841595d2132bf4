/*
 * Wraps a penalty record in a model, or returns null when the record is null, so callers must
 * check the result for null.
 */
using Alice.Data.Penalty;
using Aries.Common;

namespace Alice.Model.Penalty
{
    public class PenaltyModelFactory : AriesSingleton<PenaltyModelFactory>
    {
        public PenaltyModel Instantiate (PenaltyUserDataRecord penaltyUserDataRecord)
        {
            if ( penaltyUserDataRecord == null ) {
                return null;
            }
            return new PenaltyModel (penaltyUserDataRecord);
        }
    }
}
