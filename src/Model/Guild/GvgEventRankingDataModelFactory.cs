/*
 * Wraps a GvG event ranking record in a GvgEventRankingDataModel and stores the record reference
 * as given.
 */
using Aries.Common;


namespace Alice.Model.Guild
{
    public class GvgEventRankingDataModelFactory : AriesSingleton<GvgEventRankingDataModelFactory>
    {
        public GvgEventRankingDataModel Create(Data.Guild.GvgEventRankingDataRecord gvgEventRankingDataRecord)
        {
            return new GvgEventRankingDataModel(gvgEventRankingDataRecord);
        }
    }
}
