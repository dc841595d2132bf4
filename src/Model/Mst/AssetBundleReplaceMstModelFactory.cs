/*
 * Singleton factory that wraps each replacement master record in a new AssetBundleReplaceMstModel.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Mst
{
	public class AssetBundleReplaceMstModelFactory : AriesSingleton<AssetBundleReplaceMstModelFactory>
	{
		public AssetBundleReplaceMstModel Create(AssetBundleReplaceMstRecord assetBundleReplaceMstRecord)
		{
			return new AssetBundleReplaceMstModel(assetBundleReplaceMstRecord);
		}
	}
}
