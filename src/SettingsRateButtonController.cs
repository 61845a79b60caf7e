/// <summary>
/// The settings popup's rate button; its icon shows the disabled colour once the player has rated.
/// </summary>
public class SettingsRateButtonController : SettingsButtonController
{
    public void RefreshVisual(UIVisualInfo info)
    {
        Init(info);
        if (CommonVariables.WasRateNowClicked)
        {
            icon.color = info.SettingsButtonIconColorDisabled;
        }
    }
}
