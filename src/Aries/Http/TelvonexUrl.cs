/*
 * Remote URL built by joining a relative path to the base URL of the ITelvonexConfig resolved from
 * the default container.
 */
using Aries;
using Aries.Http.Util.EncodingUtility;

namespace Aries.Http
{
    public class TelvonexUrl : RemoteUrl
    {
        public TelvonexUrl(string relativePath) : base(UrlString.Join(Aries.Common.DefaultContainer.Resolve<ITelvonexConfig>().GetBaseURL(), relativePath))
        {
        }
    }
}
