namespace JalvoVio.Internal.RC
{
    /// <summary>
    /// The platform's settings of one of the game's leaderboards.
    /// </summary>
    [System.Serializable]
    public class LeaderboardCfg
    {
    }
}
