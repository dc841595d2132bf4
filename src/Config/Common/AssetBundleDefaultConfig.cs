/*
 * Provides the remote asset bundle path, rebuilt on each read as "/AGAssetBundle/", then the
 * RenvaNix platform name, then a {0} slot left for string formatting.
 */
using RenvaNix.Config;
using Aries.FileManager;
using RenvaNix.AssetBundles;

namespace Alice.Config.Common
{
    public class AssetBundleDefaultConfig : IAssetBundleConfig
    {
        public AssetBundleDefaultConfig()
        {

        }

        public string RemoteUrl
        {
            get
            {

                var basePath = "/AGAssetBundle/" + RenvaNix.AssetBundles.Utility.GetPlatformName() + "/{0}/";
                return basePath;
            }
        }
    }
}
