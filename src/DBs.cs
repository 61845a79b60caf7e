using UnityEngine;

/// <summary>
/// The game's data assets, loaded from Resources.
/// </summary>
public static class DBs
{
    public static CommonSettingsDB CommonSettings => Resources.Load<CommonSettingsDB>("CommonSettings");

    public static CommonWorldSettingsDB CommonWorldSettings => Resources.Load<CommonWorldSettingsDB>("CommonWorldSettings");
}
