namespace JalvoVio.Internal.RC
{
    /// <summary>
    /// The platform's settings of one of the game's achievements.
    /// </summary>
    [System.Serializable]
    public class AchievementsCfg
    {
    }
}
