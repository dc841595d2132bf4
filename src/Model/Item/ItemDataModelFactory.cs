/*
 * Wraps an item data record in an ItemDataModel, mapping a null record to a null model so callers
 * only need to test the model.
 */
using Aries.Common;

namespace Alice.Model.Item
{
    using Data.Item;

    public class ItemDataModelFactory : AriesSingleton<ItemDataModelFactory>
	{
		public ItemDataModel Create( ItemDataRecord itemDataRecord )
        {
			if ( itemDataRecord == null )
            {
				return null;
			}

			return new ItemDataModel( itemDataRecord );
		}
	}
}
