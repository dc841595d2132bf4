/*
 * Wraps relationship records in RelationShipModel instances, either one at a time or as a
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;

using Aries.Common;

using Alice.Data.RelationShip;

namespace Alice.Model.RelationShip
{
    public class RelationShipModelFactory : AriesSingleton<RelationShipModelFactory>
    {
        public RelationShipModelFactory()
        {
        }

        public RelationShipModel Create(RelationShipRecord relationShipRecord)
        {
            return new RelationShipModel(relationShipRecord);
        }

        public IEnumerable<RelationShipModel> CreateModelList(IEnumerable<RelationShipRecord> relationShipRecordList)
        {
            // Select is deferred, so models are created on each enumeration. A null list throws
            // ArgumentNullException at the call itself.
            return relationShipRecordList.Select(x => Create(x));
        }
    }
}
