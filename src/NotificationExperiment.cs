/*
 * On Awakened, reads the notification variant from cloud player data and returns it. If none is
 * stored, the branch depends on whether this is the device's first game run. On a first run, the
 * remote flag picks a random weighted variant or Default. Otherwise the player gets Default.
 * Either way the result is saved, so later loads reuse it.
 */
using UnityEngine;

public class NotificationExperiment : Singleton<NotificationExperiment>
{
    private NotificationExperimentVariant variant;

    private PlayerDataFacade playerData;

    protected override void Awakened()
    {
        // Must be assigned before LoadVariant, which reads and writes it.
        playerData = StoredData.CloudData;

        Instance.variant = LoadVariant();
    }

    private NotificationExperimentVariant LoadVariant()
    {
        NotificationExperimentVariant variant = NotificationExperimentVariant.None;

        try
        {
            // return value: int value of assigned variant of notifications
            variant = (NotificationExperimentVariant)playerData.NotificationExperimentVariant;
        }
        catch
        {
            Debug.LogError("Notification experiment variant variable parsing failed!");
            variant = NotificationExperimentVariant.None;
        }

        // if variant = null, then Default or not yet assigned
        if (variant == NotificationExperimentVariant.None)
        {
            // Only a first run can be randomized, so a player without a stored value on a later
            // run always gets Default.
            if (DeviceData.IsFirstGameRun)
            {
                // if current variable of game Notification randomization enabled - randomize it and assign it
                if (RV.RV.NotificationExperimentEnabled)
                {
                    // The pick is saved at once so it stays fixed for later sessions.
                    playerData.NotificationExperimentVariant = System.Convert.ToInt32(ChooseNotificationExperimentVariant());
                }
                // if randomization disabled - assign base "Default"
                else
                {
                    playerData.NotificationExperimentVariant = System.Convert.ToInt32(NotificationExperimentVariant.Default);
                }

                // Taken from stored data so the returned value equals the saved one.
                variant = (NotificationExperimentVariant)playerData.NotificationExperimentVariant;
            }
            else
            {
                variant = NotificationExperimentVariant.Default;

                // Saved so the not-first-run path is taken only once per player.
                playerData.NotificationExperimentVariant = System.Convert.ToInt32(variant);
            }
        }

        return variant;
    }

    private NotificationExperimentVariant ChooseNotificationExperimentVariant()
    {
        NotificationExperimentVariant variant = NotificationExperimentVariant.None;

        try
        {
            string experimentVariantsString = "Default-50;NewNotifications-50";

            // Splits at ';' and '-' into variant and int weight pairs, here Default and
            // NewNotifications at 50 each.
            variant = experimentVariantsString.SplitToObjectWithProbabilities<NotificationExperimentVariant, int>(';', '-').RandomWithProbability();
        }
        catch
        {
            Debug.LogError("Notification experiment IsOn variable parsing failed!");
            // On failure None is returned and stored, so a later load with no assigned value
            // reaches the assignment logic again.
            variant = NotificationExperimentVariant.None;
        }

        return variant;
    }

    public static NotificationExperimentVariant Variant { get { return Instance.variant; } }
}
