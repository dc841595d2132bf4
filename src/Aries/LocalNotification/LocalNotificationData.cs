using System.Collections.Generic;

namespace Aries.LocalNotification
{
    /// <summary>
    /// A batch of notifications handed to LocalNotificationManager.SetLocalNotification.
    /// </summary>
    public class LocalNotificationData
    {
        public List<LocalNotificationInfo> localNotifications;
    }
}
