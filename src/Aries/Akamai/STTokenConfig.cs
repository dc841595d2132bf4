/*
 * Supplies a fixed local URL for token creation requests.
 */
namespace Aries.Akamai
{
	public class STTokenConfig : ISTTokenConfig
	{
		public string CreateTokenUrl()
		{
			return "http://localhost/api/akamai/create_token";
		}
	}
}
