/*
 * Holds a settable domain and a renewable UUID, plus a host reset.
 */
namespace Aries.DebugUtilities
{
    public interface IHostSelectorConfig
    {
        string Domain { get; set; }

        string UUID { get; }

        void ResetHost();

        void RenewUUID();
    }
}
