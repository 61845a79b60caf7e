/// <summary>
/// Player values the screens read often, kept in step with the economy core.
/// </summary>
public static class CachedPlayerData
{
    public static int WorldID { get; set; }
}
