/*
 * Turns relation-ship data records that the caller already holds into models, one at a time or a
 * whole list at once, through the factory singleton. The repository does no lookup of its own in
 * the Rdb. It touches the Rdb only to delete all such records.
 */
using UnityEngine;
using Aries.Common;
using System.Collections.Generic;
using Aries.Http.Util;
using System.Linq;
using RenvaNix.Core.Local;

namespace Alice.Model.RelationShip
{
    public class RelationShipDataModel
    {
        /// <summary>
        /// This is a public field, so callers read the record directly; the model adds no
        /// accessors.
        /// </summary>
        public Alice.Data.RelationShip.RelationShipDataRecord relationShipDataRecord;
        
        public RelationShipDataModel(Alice.Data.RelationShip.RelationShipDataRecord relationShipDataRecord)
        {
            this.relationShipDataRecord = relationShipDataRecord;
        }
    }

    public class RelationShipDataModelFactory : AriesSingleton<RelationShipDataModelFactory>
    {
        public RelationShipDataModel Create(Alice.Data.RelationShip.RelationShipDataRecord relationShipDataRecord)
        {
            return new RelationShipDataModel(relationShipDataRecord);
        }
    }

    public class RelationShipDataModelRepository : AriesSingleton<RelationShipDataModelRepository>
    {
        public RelationShipDataModel GetByRecord(Alice.Data.RelationShip.RelationShipDataRecord relationShipData)
        {
            return AriesSingleton<RelationShipDataModelFactory>.Instance.Create(relationShipData);
        }
        public List<RelationShipDataModel> GetByRecord(List<Alice.Data.RelationShip.RelationShipDataRecord> record)
        {
            // Builds a new list with one model per record, in the same order. A null list makes
            // Select throw ArgumentNullException.
            return record.Select(x => AriesSingleton<RelationShipDataModelFactory>.Instance.Create(x)).ToList();
        }

        public void DebugDeletePresentBoxDataRecord()
        {
            // Deletes every RelationShipDataRecord held by the Rdb, not a filtered subset.
            AriesSingleton<Rdb>.Instance.DeleteAll<Alice.Data.RelationShip.RelationShipDataRecord>();
        }
    }
}
