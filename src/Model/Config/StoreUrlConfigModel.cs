/*
 * Builds store links from stored config. When no config value is given, the model falls back to a
 * built-in iOS store URL. Both link properties append the platform sign returned by SDKMgr.
 */
using Alice.Data.StoreUrl;
using Aries.Common;

namespace Alice.Model.Config
{
	public class StoreUrlConfigModelFactory : AriesSingleton<StoreUrlConfigModelFactory>
    {
        public StoreUrlConfigModel Create(StoreUrlConfigValue storeUrlConfigValue)
        {
			return new StoreUrlConfigModel(storeUrlConfigValue);
		}
	}

	public class StoreUrlConfigModel
	{
		private const string defaultIos = "https://itunes.apple.com/us/app/example-game/id0000000000?l=ja&ls=1&mt=8";
		private const string defaultAndroid = "https://play.google.com/store/apps/details?id=com.example.game";

		private StoreUrlConfigValue storeUrlConfigValue;

		/// <summary>
		/// Static and never assigned in this class. ForceUpdateUrl reads it on each access, and
		/// while it is null the result is only the platform sign.
		/// </summary>
		public static string downloadUrl;

		public StoreUrlConfigModel(StoreUrlConfigValue storeUrlConfigValue)
		{
			// A null value is replaced with a new one holding defaultIos, so Url always has a base
			// to append to.
			if (storeUrlConfigValue == null) {
				storeUrlConfigValue        = new StoreUrlConfigValue();
				storeUrlConfigValue.url  = defaultIos;
			}

			this.storeUrlConfigValue = storeUrlConfigValue;
		}

		public string Url
		{
			get
			{
				return storeUrlConfigValue.url + SDKMgr.GetPlatformSign();
			}
		}
		public string ForceUpdateUrl
		{
			get
			{
				return StoreUrlConfigModel.downloadUrl + SDKMgr.GetPlatformSign();
			}
		}

	}
}
