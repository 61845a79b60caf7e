using System;
using Notifications;

/// <summary>
/// Hands the game's local notifications to the device.
/// </summary>
public class LocalNotificationAdapter : Singleton<LocalNotificationAdapter>
{
    public void Schedule(string title, string message, int secondsFromNow)
    {
        DeviceNotifications.Schedule(title, message, DateTime.Now.AddSeconds(secondsFromNow));
    }

    public void CancelAll()
    {
        DeviceNotifications.CancelAll();
    }

    /// <summary>
    /// The notifications are scheduled anew before the game quits, so they count from then.
    /// </summary>
    public void BeforeQuit()
    {
        Singleton<LocalNotificationController>.Instance.Reschedule();
    }
}
