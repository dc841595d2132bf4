/*
 * Requests a new token from the URL in the resolved ISTTokenConfig and passes its string to
 * onSuccess. Without a config, nothing happens.
 */
using Aries.Http;

namespace Aries.Akamai
{
	public static class STTokenAPI
	{
		public static void CreateToken (System.Action<string> onSuccess)
		{
			var config = Common.DefaultContainer.Resolve<ISTTokenConfig>();
			if (config != null) {
				var tokenURL = config.CreateTokenUrl ();
				var req = new CreateTokenReq();
				TelvonexDataAPI.Post<CreateTokenReq, CreateTokenRes> (tokenURL, req, (res) => {
					onSuccess(res.token);
				}, null, null);
			}
		}
	}
}
