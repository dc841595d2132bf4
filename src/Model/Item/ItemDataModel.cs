/*
 * Read-only view over one ItemDataRecord: the held quantity and timestamps for a single item
 * master id.
 */
using System;
using Alice.Data.Item;

namespace Alice.Model.Item
{
	public class ItemDataModel
    {
		public ItemDataRecord itemDataRecord;

		/// <summary>
		/// Accepts null, but every property then throws; ItemDataModelFactory returns null instead
		/// of wrapping a null record, and IsRecordAvailable tests both levels.
		/// </summary>
		public ItemDataModel( ItemDataRecord itemDataRecord )
		{
			this.itemDataRecord = itemDataRecord;
		}

		public int ItemDataId
        {
			get
            {
				return itemDataRecord.itemDataId;
			}
		}

		public int ItemMstId
        {
			get
            {
				return itemDataRecord.itemMstId;
			}
		}

		public int Num
        {
			get
            {
				return itemDataRecord.num;
			}
		}

		public DateTime CreatedTime
        {
			get
            {
                return itemDataRecord.createdTime;
            }
		}

		public DateTime UpdatedTime
        {
			get
            {
                return itemDataRecord.updatedTime;
            }
		}

    }
}
