// Stand-in for the device's local notifications: it keeps what is scheduled and prints it.
using System;
using System.Collections.Generic;

namespace Notifications
{
    public class ScheduledNotification
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public DateTime FireTime { get; set; }
    }

    public static class DeviceNotifications
    {
        private static readonly List<ScheduledNotification> scheduled = new List<ScheduledNotification>();

        /// <summary>The notifications waiting to be shown.</summary>
        public static IReadOnlyList<ScheduledNotification> Scheduled => scheduled;

        public static void Schedule(string title, string message, DateTime fireTime)
        {
            scheduled.Add(new ScheduledNotification { Title = title, Message = message, FireTime = fireTime });
            Console.WriteLine("Notification scheduled for " + fireTime.ToUniversalTime().ToString("u") + ": " + title + " | " + message);
        }

        public static void CancelAll()
        {
            scheduled.Clear();
        }
    }
}
