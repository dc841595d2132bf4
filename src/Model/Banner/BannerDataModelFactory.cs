/*
 * Singleton factory that wraps a banner master record in a new BannerDataModel on each call.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Banner
{
	public class BannerDataModelFactory : AriesSingleton<BannerDataModelFactory>
	{
		public BannerDataModel Create(BannerMstRecord bannerMstRecord)
		{
			return new BannerDataModel(bannerMstRecord);
		}
	}
}
