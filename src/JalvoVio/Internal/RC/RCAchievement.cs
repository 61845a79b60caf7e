namespace JalvoVio.Internal.RC
{
    /// <summary>
    /// The game's achievements on the social platform; none are set up yet.
    /// </summary>
    public enum RCAchievement
    {
    }
}
