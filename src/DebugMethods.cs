using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Actions of the debug tools.
/// </summary>
public static class DebugMethods
{
    /// <summary>
    /// Moves the player to the world and loads the game scene again for it.
    /// </summary>
    public static void GoToWorld(int worldID)
    {
        IdleCoreManager.Instance.UIDebug.GoToWorld(worldID);
        CachedPlayerData.WorldID = worldID;
        SceneManager.LoadScene(Names.Scenes.GAME_SCENE);
    }

    /// <summary>
    /// Deletes all saved data. The running game would save its own again, so it quits: the next
    /// start is a new game.
    /// </summary>
    public static void RemovePrefs()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Application.Quit();
    }
}
