/*
 * Gives the game's data assets by name from Resources, calling Resources.Load on every read rather
 * than keeping a loaded asset here; per-world assets add the world's suffix to the name.
 */
using UnityEngine;

/// <summary>
/// The game's data assets, loaded from Resources; per-world assets carry the world's suffix.
/// </summary>
public static class DBs
{
    public static CommonSettingsDB CommonSettings => Resources.Load<CommonSettingsDB>("CommonSettings");

    public static CommonWorldSettingsDB CommonWorldSettings => Resources.Load<CommonWorldSettingsDB>("CommonWorldSettings");

    public static UIVisuals UIVisuals => Resources.Load<UIVisuals>("UIVisuals");

    public static InAppDB InAppDB => Resources.Load<InAppDB>("InAppDB");

    public static ShopVisualInfoDB ShopVisualInfoDB(int worldID)
    {
        // The resource name is the fixed prefix followed by the suffix Names.DBSuffix gives for
        // that world ID.
        return Resources.Load<ShopVisualInfoDB>("ShopVisualInfo" + Names.DBSuffix.GetWorldDBSuffix(worldID));
    }

    public static BuildingsVisualInfoDB BuildingsVisualInfoDB(int worldID)
    {
        return Resources.Load<BuildingsVisualInfoDB>("BuildingsVisualInfo" + Names.DBSuffix.GetWorldDBSuffix(worldID));
    }
}
