using System.Globalization;
using SimpleJSON;

/// <summary>
/// The player's data that is kept across sessions. A value never assigned reads as 0, the None of
/// its enum; a saved value is parsed when it is read, so a value that doesn't parse fails there.
/// </summary>
public class PlayerDataFacade : PlayerDataSerializable {

    const string ECONOMY_EXPERIMENT_VARIANT_KEY = "ECONOMY_EXPERIMENT_VARIANT_KEY";
    const string NOTIFICATION_EXPERIMENT_VARIANT_KEY = "NOTIFICATION_EXPERIMENT_VARIANT_KEY";

    string economyExperimentVariant;
    public int EconomyExperimentVariant {
        get => int.Parse(economyExperimentVariant, CultureInfo.InvariantCulture);
        set {
            economyExperimentVariant = value.ToString(CultureInfo.InvariantCulture);
            OnDataChanged(ECONOMY_EXPERIMENT_VARIANT_KEY, economyExperimentVariant);
        }
    }

    string notificationExperimentVariant;
    public int NotificationExperimentVariant {
        get => int.Parse(notificationExperimentVariant, CultureInfo.InvariantCulture);
        set {
            notificationExperimentVariant = value.ToString(CultureInfo.InvariantCulture);
            OnDataChanged(NOTIFICATION_EXPERIMENT_VARIANT_KEY, notificationExperimentVariant);
        }
    }

    public PlayerDataFacade(JSONNode node, string key) : base(node, key) {
    }

    protected override void InitWithDefaults() {
        economyExperimentVariant = "0";
        notificationExperimentVariant = "0";
    }

    protected override void GetDataToCloud() {
        AddToContainer(ECONOMY_EXPERIMENT_VARIANT_KEY, economyExperimentVariant);
        AddToContainer(NOTIFICATION_EXPERIMENT_VARIANT_KEY, notificationExperimentVariant);
    }

    protected override void ReadCloudData() {
        economyExperimentVariant = Get<string>(ECONOMY_EXPERIMENT_VARIANT_KEY, economyExperimentVariant);
        notificationExperimentVariant = Get<string>(NOTIFICATION_EXPERIMENT_VARIANT_KEY, notificationExperimentVariant);
    }
}
