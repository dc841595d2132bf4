/*
 * Wraps one AGShopItemInfo record as a model object; the factory creates these for the repository.
 */
using AG.Net;
using RenvaNix.Core.Local;

namespace AG.Model
{
    public class AGItemShopCountDataModel
    {
		public AGShopItemInfo itemShopCountDataRecord;

        public AGItemShopCountDataModel(AGShopItemInfo itemShopCountDataRecord)
		{
			this.itemShopCountDataRecord = itemShopCountDataRecord;
		}
    }
}
