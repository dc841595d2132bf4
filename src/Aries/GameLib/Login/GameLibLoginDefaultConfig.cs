using System.Collections.Generic;

namespace Aries.GameLib.Login
{
    /// <summary>
    /// Login settings with empty ids and keys; a game's config overrides what it uses.
    /// </summary>
    public class GameLibLoginDefaultConfig : IGameLibLoginConfig
    {
        public virtual string PaymentAppId
        {
            get { return string.Empty; }
        }

        public virtual string PaymentAppSecret
        {
            get { return string.Empty; }
        }

        public virtual Dictionary<string, string> PaymentConfigKeys
        {
            get { return new Dictionary<string, string>(); }
        }

        /// <summary>
        /// Same as the library's default for queryXUserIdWithRetry.
        /// </summary>
        public virtual int XuidRetryCount
        {
            get { return 4; }
        }

        public virtual string ModerationAppId
        {
            get { return string.Empty; }
        }

        public virtual string ModerationAppSecret
        {
            get { return string.Empty; }
        }

        public virtual Dictionary<string, string> ModerationConfigKeys
        {
            get { return new Dictionary<string, string>(); }
        }
    }
}
