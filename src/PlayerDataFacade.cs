using SimpleJSON;

/// <summary>
/// The player's data that is kept across sessions. A value never assigned reads as 0, the None of
/// its enum.
/// </summary>
public class PlayerDataFacade : PlayerDataSerializable {

    const string ECONOMY_EXPERIMENT_VARIANT_KEY = "ECONOMY_EXPERIMENT_VARIANT_KEY";
    const string NOTIFICATION_EXPERIMENT_VARIANT_KEY = "NOTIFICATION_EXPERIMENT_VARIANT_KEY";

    int economyExperimentVariant;
    public int EconomyExperimentVariant {
        get => economyExperimentVariant;
        set {
            economyExperimentVariant = value;
            OnDataChanged(ECONOMY_EXPERIMENT_VARIANT_KEY, economyExperimentVariant);
        }
    }

    int notificationExperimentVariant;
    public int NotificationExperimentVariant {
        get => notificationExperimentVariant;
        set {
            notificationExperimentVariant = value;
            OnDataChanged(NOTIFICATION_EXPERIMENT_VARIANT_KEY, notificationExperimentVariant);
        }
    }

    public PlayerDataFacade(JSONNode node, string key) : base(node, key) {
    }

    protected override void InitWithDefaults() {
        economyExperimentVariant = 0;
        notificationExperimentVariant = 0;
    }

    protected override void GetDataToCloud() {
        AddToContainer(ECONOMY_EXPERIMENT_VARIANT_KEY, economyExperimentVariant);
        AddToContainer(NOTIFICATION_EXPERIMENT_VARIANT_KEY, notificationExperimentVariant);
    }

    protected override void ReadCloudData() {
        economyExperimentVariant = Get<int>(ECONOMY_EXPERIMENT_VARIANT_KEY, economyExperimentVariant);
        notificationExperimentVariant = Get<int>(NOTIFICATION_EXPERIMENT_VARIANT_KEY, notificationExperimentVariant);
    }
}
