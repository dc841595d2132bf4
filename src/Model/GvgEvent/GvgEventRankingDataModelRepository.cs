/*
 * Create builds a ranking model directly from a record, which is the same construction that
 * GvgEventRankingDataModelFactory.Create performs.
 */
using Alice.Data.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventRankingDataModelRepository : AriesSingleton<GvgEventRankingDataModelRepository>
    {
        public GvgEventRankingDataModel Create(GvgEventRankingDataRecord gvgEventRankingDataRecord)
        {
            return new GvgEventRankingDataModel(gvgEventRankingDataRecord);
        }
    }
}
