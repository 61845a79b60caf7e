using System;
using System.Globalization;
using SimpleJSON;

/// <summary>
/// A record of the player's data: keys and values kept as JSON, read back with fallbacks. Each
/// change is reported by key, so that the owner saves the record with the rest of the data.
/// </summary>
public abstract class PlayerDataSerializable {

    private JSONNode container = new JSONObject();

    /// <summary>
    /// Raised with the key of each changed value.
    /// </summary>
    public event Action<string> DataChanged;

    protected PlayerDataSerializable() {
        InitWithDefaults();
    }

    /// <summary>
    /// Reads the record kept under key in node; a missing record or key keeps its default.
    /// </summary>
    protected PlayerDataSerializable(JSONNode node, string key) {
        InitWithDefaults();
        if (node != null && node[key] != null) {
            container = node[key];
            ReadCloudData();
        }
    }

    /// <summary>
    /// The record as JSON, built from the current values.
    /// </summary>
    public JSONNode ToJSON() {
        container = new JSONObject();
        GetDataToCloud();
        return container;
    }

    protected abstract void InitWithDefaults();

    protected abstract void GetDataToCloud();

    protected abstract void ReadCloudData();

    protected void OnDataChanged(string key, JSONNode value) {
        AddToContainer(key, value);
        DataChanged?.Invoke(key);
    }

    protected void AddToContainer(string key, JSONNode value) {
        container[key] = value;
    }

    protected T Get<T>(string key, T fallback) {
        JSONNode node = container[key];
        if (node == null) {
            return fallback;
        }
        return (T)Convert.ChangeType(node.Value, typeof(T), CultureInfo.InvariantCulture);
    }
}
