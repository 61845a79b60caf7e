/*
 * Static settings for a displayed world ID, whose setter keeps the ID in range.
 */
using UnityEngine;

public static class DebugDisplayWordInGame
{
    public static bool useDebugDisplayedWorldInGame = false;
    public static int debugDisplayWorldID = 0;

    public static void ChangeWorldID(int newWorldID)
    {
        // Out-of-range input is clamped, so 7 stores 5 and -2 stores 0.
        debugDisplayWorldID = Mathf.Clamp(newWorldID, 0, 5);
    }

    public static void RefreshWorld()
    {
    }
}
