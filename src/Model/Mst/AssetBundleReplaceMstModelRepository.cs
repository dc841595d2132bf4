/*
 * AssetBundleValue pairs an asset bundle name with a resource name, and the repository reads every
 * replacement master record from the local Rdb as models.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Mst
{
	public class AssetBundleValue
	{
		public string AssetBundleName;

		public string ResourceName;

		public AssetBundleValue(string assetBundleName, string resourceName)
		{
			AssetBundleName = assetBundleName;
			ResourceName = resourceName;
		}
	}

	public class AssetBundleReplaceMstModelRepository : AriesSingleton<AssetBundleReplaceMstModelRepository>
	{
		public List<AssetBundleReplaceMstModel> GetAll()
		{
			var records = AriesSingleton<Rdb>.Instance.GetDataSync<AssetBundleReplaceMstRecord>();

			// ToList runs the query at once, so the caller gets a fixed list of new models.
			return
				records
					.Select(rec => AriesSingleton<AssetBundleReplaceMstModelFactory>.Instance.Create(rec))
					.ToList();
		}

		/// <summary>
		/// アセットバンドルチェック
		/// </summary>
		/// <param name="assetBundleValue"></param>
		/// <returns>置き換え先のアセットバンドル</returns>
		public AssetBundleValue CheckReplace(AssetBundleValue assetBundleValue)
		{
			// The given object is returned as is, with no lookup, so the bundle and resource names
			// are not changed here.
			return assetBundleValue;
		}
	}
}
