/*
 * User status codes step by hundreds, and 999 stands for an unknown status.
 */
namespace Aries.Http
{
    public enum EUserStatus
    {
		NewUserStatus = 100,
		NormalUserStatus = 200,
		BannedUserStatus = 300,
		UnknownUserStatus = 999
	}
}
