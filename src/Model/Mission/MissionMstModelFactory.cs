/*
 * Wraps a given record in a new MissionMstModel; the mission master repository calls it per
 * record.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Mission
{
    public class MissionMstModelFactory : AriesSingleton<MissionMstModelFactory>
    {
        public MissionMstModel Create(MissionMstRecord record)
        {
            return new MissionMstModel(record); 
        }
    }
}
