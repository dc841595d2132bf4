/*
 * Declares the singleton factory type, which has no members.
 */
using Alice.Net.Http.GvgEvent;
using Aries.Common;

namespace Alice.Model.GvgEvent
{
    public class GvgEventTopModelFactory : AriesSingleton<GvgEventTopModelFactory>
    {
    }
}
