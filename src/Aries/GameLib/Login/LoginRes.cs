using Aries.Http;

namespace Aries.GameLib.Login
{
    /// <summary>
    /// The login answer: the user id and session id that later requests carry, and the
    /// keyword-filter list's version and switch.
    /// </summary>
    [MsgpackTypemap]
    public class LoginRes : ResBase, TelvonexResBase
    {
        public uint userId;
        public string sessionId;
        public int maskWordVersion;
        public bool checkMaskWord;
    }
}
