/*
 * Response of the resource list call, carrying the server's resourceVersion string.
 */
namespace AG.Protocol
{
    using Aries.Http;

    public class AGABRes : ResBase, TelvonexResBase
    {
        public string resourceVersion;
    }
}
