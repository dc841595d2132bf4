/*
 * Creates a GvgEventScheduleDataModel from a schedule record. GvgEventTopModel calls it for the
 * response's schedule data without checking that data for null.
 */
using Alice.Data.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventScheduleDataModelFactory : AriesSingleton<GvgEventScheduleDataModelFactory>
    {
        public GvgEventScheduleDataModel Create(GvgEventScheduleDataRecord gvgEventScheduleDataRecord)
        {
            return new GvgEventScheduleDataModel(gvgEventScheduleDataRecord);
        }
    }
}
