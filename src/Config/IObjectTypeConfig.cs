/*
 * Supplies three name strings: another asset bundle, gold and crystal resources.
 */
namespace Alice.Config
{
    public interface IObjectTypeConfig
    {
        string OtherAssetBundleName { get; }
        string ResourceGoldName { get; }
        string ResourceCrystalName { get; }
    }
}
