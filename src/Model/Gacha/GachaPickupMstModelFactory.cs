/*
 * Turns one gacha pickup master record into a GachaPickupMstModel, with no validation or caching.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Gacha
{
	public class GachaPickupMstModelFactory : AriesSingleton<GachaPickupMstModelFactory>
	{
		public GachaPickupMstModel Create(GachaPickupMstRecord gachaPickupMstRecord)
		{
			return new GachaPickupMstModel(gachaPickupMstRecord);
		}
	}
}
