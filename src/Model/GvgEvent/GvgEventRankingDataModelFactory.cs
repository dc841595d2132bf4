/*
 * Creates a GvgEventRankingDataModel from a ranking record. GvgEventTopModel calls it only when
 * the response carries ranking data.
 */
using Alice.Data.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventRankingDataModelFactory : AriesSingleton<GvgEventRankingDataModelFactory>
    {
        public GvgEventRankingDataModel Create(GvgEventRankingDataRecord gvgEventRankingDataRecord)
        {
            return new GvgEventRankingDataModel(gvgEventRankingDataRecord);
        }
    }
}
