/*
 * Builds a GachaMstModel around a given record, adding no checks or lookups.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Gacha
{
	public class GachaMstModelFactory : AriesSingleton<GachaMstModelFactory>
	{
		public GachaMstModel Create(GachaMstRecord gachaMstRecord)
		{
			return new GachaMstModel(gachaMstRecord);
		}
	}
}
