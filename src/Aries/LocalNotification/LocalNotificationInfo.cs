namespace Aries.LocalNotification
{
    /// <summary>
    /// One scheduled notification: id (used to remove it again), texts, sound, and the launch time
    /// in Unix seconds.
    /// </summary>
    public class LocalNotificationInfo
    {
        public string id;
        public string title;
        public string body;
        public string sound;
        public string action;
        public long time;
    }
}
