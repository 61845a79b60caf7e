using I2.Loc;
using UnityEngine;

/// <summary>
/// Schedules the local notifications: while they are enabled, one for each entry of
/// RV.LocalNotificationSeconds, that many seconds from now.
/// </summary>
public class LocalNotificationController : Singleton<LocalNotificationController>
{
    private const string TITLE_TERM = "Notification_Title";
    private const string MESSAGE_TERM = "Notification_Message";

    [SerializeField] private NotificationData notificationData;

    /// <summary>
    /// Replaces the scheduled notifications. Players of the NewNotifications variant get a
    /// downloaded record's texts when there is one; the others get the current language's texts.
    /// </summary>
    public void Reschedule()
    {
        LocalNotificationAdapter.Instance.CancelAll();
        if (!RV.RV.EnableNotifications)
        {
            return;
        }

        foreach (int seconds in RV.RV.LocalNotificationSeconds)
        {
            NotificationData.Data? record = NotificationExperiment.Variant == NotificationExperimentVariant.NewNotifications
                ? notificationData.GetRandomData()
                : null;
            string title = record.HasValue ? record.Value.title : LocalizationManager.GetTranslation(TITLE_TERM);
            string message = record.HasValue ? record.Value.message : LocalizationManager.GetTranslation(MESSAGE_TERM);
            LocalNotificationAdapter.Instance.Schedule(title, message, seconds);
        }
    }
}
