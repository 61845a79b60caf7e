/// <summary>
/// The notification experiment's variants; None means not yet assigned.
/// </summary>
public enum NotificationExperimentVariant
{
    None = 0,
    Default,
    NewNotifications
}
