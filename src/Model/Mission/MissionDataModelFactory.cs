/*
 * Wraps a given record in a new MissionDataModel; the mission data repository uses it for every
 * record.
 */
using Alice.Data.Mission;
using Aries.Common;

namespace Alice.Model.Mission
{
    public class MissionDataModelFactory : AriesSingleton<MissionDataModelFactory>
    {
        public MissionDataModel Create(MissionDataRecord record)
        {
            return new MissionDataModel(record); 
        }
    }
}
