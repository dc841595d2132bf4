using Aries.Common;
using Aries.GameLib.Login;
using Aries.Http;

namespace Aries.GameLib
{
    /// <summary>
    /// Sets up the payment and keyword-filter services once per process and copies the device UUID
    /// into TelvonexUserInfo.
    /// </summary>
    public static class Initializer
    {
        static bool initialized;

        public static void Initialize()
        {
            // Repeated calls return at once, so neither service is initialized twice. The flag is
            // not synchronized, so this guard assumes calls come from a single thread.
            if (initialized) return;

            IGameLibLoginConfig config = DefaultContainer.Resolve<IGameLibLoginConfig>();

            QuaviNex.Payment.initialize(
                config.PaymentAppId,
                config.PaymentAppSecret,
                config.PaymentConfigKeys
                );

            QuaviNex.KeywordFilter.Service.InitializeService(
                config.ModerationAppId,
                config.ModerationAppSecret,
                config.ModerationConfigKeys
                );

            // The UUID is read only after Payment.initialize has run.
            var uuid = QuaviNex.Payment.getUUID();
            // On a null or empty UUID, any existing TelvonexUserInfo.UUID is left untouched, and
            // initialization is still marked complete.
            if (!string.IsNullOrEmpty(uuid))
            {
                TelvonexUserInfo.UUID = uuid;
            }

            initialized = true;
        }
    }
}
