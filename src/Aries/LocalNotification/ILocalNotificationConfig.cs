/*
 * Supplies one integer, the upper limit for local notifications.
 */
namespace Aries.LocalNotification
{
    public interface ILocalNotificationConfig
    {
        int GetNotificationUpperLimit();
    }
}
