/*
 * Supplies the API path used to request a CDN token; CreateTokenUrl returns it relative, because
 * AppUrl.GetApiUrl returns its argument unchanged.
 */
using Aries.Akamai;
using RenvaNix.Config;
using Alice.Controller;
using Aries.Common;
using Alice.Model.Config;

namespace Alice.Config
{
    /// <summary>
    ///  CDNのサイトを整える
    /// </summary>
    public class CdnConfig : ISTTokenConfig, ICdnConfig
    {
        public CdnConfig()
        {
        }

        public string CreateTokenUrl()
        {
            return AppUrl.GetApiUrl("/api/akamai/create_token");
        }
    }
}
