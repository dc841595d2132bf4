/*
 * Loads all relationship records from the local Rdb store and returns them wrapped as models.
 */
using System.Collections.Generic;
using System.Linq;

using Aries.Common;

using RenvaNix.Core.Local;

using Alice.Data.RelationShip;

namespace Alice.Model.RelationShip
{
    public class RelationShipModelRepository : AriesSingleton<RelationShipModelRepository>
    {
        public RelationShipModelRepository()
        {

        }

        public List<RelationShipModel> GetAll()
        {
            var relationShipRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<RelationShipRecord>();
            // ToList builds the models at once, so the returned list keeps its length even if the
            // store changes later.
            return relationShipRecordList.Select(relationShipRecord => AriesSingleton<RelationShipModelFactory>.Instance.Create(relationShipRecord)).ToList();
        }
    }
}
