/*
 * Singleton factory that wraps each AGShopItemInfo record in a new AGItemShopCountDataModel
 * holding that same record; the repository's GetAll calls Create once per record.
 */
using Aries.Common;
using AG.Net; 


namespace AG.Model
{
	public class AGItemShopCountDataModelFactory : AriesSingleton<AGItemShopCountDataModelFactory>
	{
		public AGItemShopCountDataModelFactory()
		{

		}

		public AGItemShopCountDataModel Create(AGShopItemInfo itemShopCountDataRecord)
		{
			return new AGItemShopCountDataModel(itemShopCountDataRecord);
		}
	}
}
