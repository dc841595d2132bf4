using Aries.Common;

namespace Aries.Http
{
    /// <summary>
    /// Adds nothing; all calls come from TelvonexDataAPI.
    /// </summary>
    public class TelvonexMsgPackDataAPI : TelvonexDataAPI
    {
        public TelvonexMsgPackDataAPI()
        {
        }
    }
}
