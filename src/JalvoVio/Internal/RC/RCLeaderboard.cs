namespace JalvoVio.Internal.RC
{
    /// <summary>
    /// The game's leaderboards on the social platform; none are set up yet.
    /// </summary>
    public enum RCLeaderboard
    {
    }
}
