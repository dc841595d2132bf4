using System;

namespace Aries.Reflector
{
    /// <summary>
    /// Where the reflector (real-time room server) is reached and how long to wait for it.
    /// </summary>
    public interface IReflectorConfig
    {
        string GetSslCertListUrl();

        string GetJoinRoomRedirectUrl(String roomId);

        String GetLeaveRoomRedirectUrl(String roomId);

        int GetReflecorTimeout();

        string GetDefaultNamespace();
    }
}
