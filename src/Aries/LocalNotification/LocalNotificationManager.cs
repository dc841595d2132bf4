using System.Collections.Generic;
using Aries.Common;
using UnityEngine;

namespace Aries.LocalNotification
{
    /// <summary>
    /// Keeps the schedule of local notifications, one per id: a new one replaces the old one with
    /// the same id, and past the configured limit (if one is bound) the latest are dropped. Nothing is shown on this
    /// host; the schedule can be read back.
    /// </summary>
    public class LocalNotificationManager : MonoBehaviour
    {
        private readonly List<LocalNotificationInfo> scheduled = new List<LocalNotificationInfo>();

        /// <summary>
        /// The notifications scheduled now, ordered by launch time.
        /// </summary>
        public IList<LocalNotificationInfo> ScheduledNotifications
        {
            get { return scheduled.AsReadOnly(); }
        }

        public void SetLocalNotification(LocalNotificationData data)
        {
            if (data == null || data.localNotifications == null)
            {
                return;
            }
            foreach (var info in data.localNotifications)
            {
                if (info == null)
                {
                    continue;
                }
                scheduled.RemoveAll(x => x.id == info.id);
                scheduled.Add(info);
            }
            scheduled.Sort((a, b) => a.time.CompareTo(b.time));

            var config = DefaultContainer.Resolve<ILocalNotificationConfig>();
            int limit = config == null ? -1 : config.GetNotificationUpperLimit();
            if (limit >= 0 && scheduled.Count > limit)
            {
                scheduled.RemoveRange(limit, scheduled.Count - limit);
            }
        }

        public void RemoveLocalNotification(string id)
        {
            scheduled.RemoveAll(x => x.id == id);
        }

        public void RemoveAllLocalNotifications()
        {
            scheduled.Clear();
        }
    }
}
