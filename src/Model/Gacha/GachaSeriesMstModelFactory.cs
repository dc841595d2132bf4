/*
 * Wraps one gacha series master record in a new GachaSeriesMstModel on each call, without caching.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Gacha
{
	public class GachaSeriesMstModelFactory : AriesSingleton<GachaSeriesMstModelFactory>
	{
		public GachaSeriesMstModel Create(GachaSeriesMstRecord gachaSeriesMstRecord)
		{
			return new GachaSeriesMstModel(gachaSeriesMstRecord);
		}
	}
}
