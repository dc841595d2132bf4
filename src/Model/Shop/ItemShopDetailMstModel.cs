/*
 * Wraps item shop detail master rows as models that expose an object id, an object type and a
 * deletion check. The repository reads every detail record from the Rdb and turns each one into a
 * model through the factory singleton.
 */
using System;
using System.Linq;
using RenvaNix.Core.Local;
using Aries.Common;
using System.Collections.Generic;
using static Alice.Model.Common.ObjectModel;

namespace Alice.Model.Shop
{
    // OOPoint Ordinary Object
	public class ItemShopDetailMstModel
    {
        public Alice.Data.Mst.ItemShopDetailMstRecord itemShopDetailMstRecord;
                                                            
        public ItemShopDetailMstModel(Alice.Data.Mst.ItemShopDetailMstRecord itemShopDetailMstRecord)
        {
            this.itemShopDetailMstRecord = itemShopDetailMstRecord;
        }
        /// <summary>
        /// Returns true only while isDeleted is false. No dates or visibility flags are checked
        /// here.
        /// </summary>
        public bool IsValid()
        {
            return !itemShopDetailMstRecord.isDeleted;
        }
        public int ObjectId { get { return itemShopDetailMstRecord.objectId; } }
        /// <summary>
        /// The stored int is cast to ObjectType without any range check. A value with no matching
        /// enum member still comes through as that number.
        /// </summary>
        public ObjectType ObjectType { get { return (ObjectType)itemShopDetailMstRecord.objectType; } }
    }

    public class ItemShopDetailMstModelFactory : AriesSingleton<ItemShopDetailMstModelFactory>
    {
        public ItemShopDetailMstModel Create(Alice.Data.Mst.ItemShopDetailMstRecord itemShopDetailMstRecord)
        {
            return new ItemShopDetailMstModel(itemShopDetailMstRecord);
        }
    }

    public class ItemShopDetailMstModelRepository : AriesSingleton<ItemShopDetailMstModelRepository>
    {
        public List<ItemShopDetailMstModel> GetAll()
        {
            var itemShopDetailRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.Mst.ItemShopDetailMstRecord>();

            // ToList materializes the result, so models are created once at call time, and later
            // reads of the list share those instances.
            return itemShopDetailRecordList.Select((Alice.Data.Mst.ItemShopDetailMstRecord itemShopDetailRecord) =>
            {
                return AriesSingleton<ItemShopDetailMstModelFactory>.Instance.Create(itemShopDetailRecord);
            }).ToList();
        }
    }
}
