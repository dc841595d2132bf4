/*
 * Holds GameLib login settings as two parallel sets, Payment and Moderation, each with an app ID,
 * a secret and a config-key map, plus the Xuid retry count.
 */
using System.Collections.Generic;

namespace Aries.GameLib.Login
{
    public interface IGameLibLoginConfig
    {
        string PaymentAppId { get; }
        string PaymentAppSecret { get; }
        Dictionary<string,string> PaymentConfigKeys { get; }


        /// <summary>
        /// Xuid取得に関する内部リトライ回数の設定
        /// </summary>
        int XuidRetryCount { get; }

        string ModerationAppId { get; }
        string ModerationAppSecret { get; }
        Dictionary<string, string> ModerationConfigKeys { get; }
    }
}
