/*
 * Keeps the current user's identity and session state in process-wide static members, with flags
 * derived from them and Reset to clear them.
 */
namespace Aries.Http
{
public static class TelvonexUserInfo
{
    public static string UUID { get; set; }
    public static uint UserId { get; set; }
    public static string SessionId { get; set; }
    public static string ActionToken { get; set; }
    /// <summary>
    /// The setter is internal, so only code in this assembly changes the status or the ban type.
    /// </summary>
    public static EUserStatus UserStatus { get; internal set; }
    public static BanType BanType { get; internal set; }
    public static string nickname;
    public static bool IsMigratedToOtherGadget { get; set; }

    public static bool HasUUID { get { return !string.IsNullOrEmpty(UUID); }}
    public static bool HasSessionId { get { return !string.IsNullOrEmpty(SessionId); }}
    /// <summary>
    /// UserId is unsigned, so 0 is the only value that counts as no user.
    /// </summary>
    public static bool HasUserId { get { return 0 < UserId; }}
    public static bool IsNewUser { get { return UserStatus == EUserStatus.NewUserStatus; }}
    public static bool IsLoggedInUser { get { return UserStatus == EUserStatus.NormalUserStatus; }}
    public static bool IsBannedUser { get { return UserStatus == EUserStatus.BannedUserStatus; }}
    public static void Reset()
    {
        UUID = null;
        UserId = 0;
        SessionId = null;
        // Assigning 0 selects whichever EUserStatus member has the value zero.
        UserStatus = 0;
        BanType = BanType.None;
        IsMigratedToOtherGadget = false;
    }
}
}
