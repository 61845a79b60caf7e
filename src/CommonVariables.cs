/// <summary>
/// Values shared across screens for the session.
/// </summary>
public static class CommonVariables
{
    public static bool WasRateNowClicked { get; set; }
}
