namespace Aries.LocalNotification
{
    /// <summary>
    /// At most 64 notifications are kept scheduled at once, the device limit on iOS.
    /// </summary>
    public class LocalNotificationConfigDefault : ILocalNotificationConfig
    {
        public virtual int GetNotificationUpperLimit()
        {
            return 64;
        }
    }
}
