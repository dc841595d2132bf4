using Aries.Http;

namespace Alice.Config
{
	/// <summary>
	/// The app's connection settings: the framework defaults of ConnectionDefaultConfig.
	/// </summary>
	public class ConnectionConfig : ConnectionDefaultConfig
	{
		public ConnectionConfig()
		{
		}
	}
}
