/*
 * Creates a GvgEventSelectionScheduleModel from one record. GvgEventTopModel calls it for the
 * first entry of the current selection schedule and for the first entry of the next one.
 */
using Alice.Data.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventSelectionScheduleModelFactory : AriesSingleton<GvgEventSelectionScheduleModelFactory>
    {
        public GvgEventSelectionScheduleModel Create(GvgEventSelectionScheduleRecord gvgEventSelectionScheduleRecord)
        {
            return new GvgEventSelectionScheduleModel(gvgEventSelectionScheduleRecord);
        }
    }
}
