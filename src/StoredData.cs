using SimpleJSON;
using UnityEngine;

/// <summary>
/// The player's data, kept as one JSON object in PlayerPrefs: a record under each key. A record is
/// read once and saved with the rest whenever it changes.
/// </summary>
public static class StoredData
{
    private const string PLAYER_DATA_KEY = "PlayerData";
    private const string CLOUD_DATA_KEY = "CloudData";

    private static JSONNode playerData;
    private static PlayerDataFacade cloudData;

    /// <summary>
    /// The saved player data, read at the first use.
    /// </summary>
    public static JSONNode PlayerData
    {
        get
        {
            if (playerData == null)
            {
                playerData = JSON.Parse(PlayerPrefs.GetString(PLAYER_DATA_KEY, "{}"));
            }
            return playerData;
        }
    }

    public static PlayerDataFacade CloudData
    {
        get
        {
            if (cloudData == null)
            {
                cloudData = Keep(CLOUD_DATA_KEY, new PlayerDataFacade(PlayerData, CLOUD_DATA_KEY));
            }
            return cloudData;
        }
    }

    /// <summary>
    /// Saves the record under key whenever it changes.
    /// </summary>
    public static T Keep<T>(string key, T record) where T : PlayerDataSerializable
    {
        record.DataChanged += changedKey =>
        {
            PlayerData[key] = record.ToJSON();
            PlayerPrefs.SetString(PLAYER_DATA_KEY, PlayerData.ToString());
        };
        return record;
    }
}
