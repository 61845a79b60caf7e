using System;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The player's data, kept as one JSON object in PlayerPrefs. Each record is loaded once, under its
/// key, and saved with the rest whenever it changes.
/// </summary>
public static class StoredData
{
    private const string PLAYER_DATA_KEY = "PlayerData";
    private const string CLOUD_DATA_KEY = "CloudData";

    private static JSONNode playerData;
    private static PlayerDataFacade cloudData;

    public static PlayerDataFacade CloudData
    {
        get
        {
            if (cloudData == null)
            {
                cloudData = Load(CLOUD_DATA_KEY, (node, key) => new PlayerDataFacade(node, key));
            }
            return cloudData;
        }
    }

    /// <summary>
    /// Reads the record saved under key with the given constructor; every change of the record
    /// saves it again.
    /// </summary>
    public static T Load<T>(string key, Func<JSONNode, string, T> read) where T : PlayerDataSerializable
    {
        if (playerData == null)
        {
            playerData = JSON.Parse(PlayerPrefs.GetString(PLAYER_DATA_KEY, "{}"));
        }
        T record = read(playerData, key);
        record.DataChanged += changedKey => Save(key, record);
        return record;
    }

    private static void Save(string key, PlayerDataSerializable record)
    {
        playerData[key] = record.ToJSON();
        PlayerPrefs.SetString(PLAYER_DATA_KEY, playerData.ToString());
    }
}
