/*
 * Sorts GameLib errors into categories. No member has an explicit value, so each is numbered by
 * its position, starting with ImplError at 0.
 */
namespace Aries.GameLib
{
    public enum GameLibErrorCategory
    {
        ImplError,
        ValidationError,
        OldVersionAppError,
        ClientError,
        ServerError,
        Retriable,
        Wait,
        InvalidUser,
        Reboot,
        ResetAuth,
        Maintenance,
        Reinstall,
        ExpireToken,
        RegionOutOfService,
        LoginError,
    }
}
