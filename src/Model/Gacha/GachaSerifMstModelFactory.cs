/*
 * Creates a GachaSerifMstModel around a given serif master record, with no checks or caching.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Gacha
{
	public class GachaSerifMstModelFactory : AriesSingleton<GachaSerifMstModelFactory>
	{
		public GachaSerifMstModel Create(GachaSerifMstRecord gachaSerifMstRecord)
		{
			return new GachaSerifMstModel(gachaSerifMstRecord);
		}
	}
}
