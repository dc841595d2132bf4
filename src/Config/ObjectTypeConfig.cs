/*
 * Names for object types: display labels for two currencies, the asset bundle for other objects,
 * and the resource names for gold and crystal.
 */
namespace Alice.Config
{
	public class ObjectTypeConfig : IObjectTypeConfig
	{
		public const string Coin = "魔晶石";
		public const string Money = "金幣";

		public ObjectTypeConfig()
		{
		}

		public string OtherAssetBundleName
		{
			get { return "object1"; }
		}

		public string ResourceGoldName
		{
			get { return "Gold"; }
		}

		public string ResourceCrystalName
		{
			get { return "Crystal"; }
		}
	}
}
