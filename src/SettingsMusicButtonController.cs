/// <summary>
/// The settings popup's music button, set up only as the base button.
/// </summary>
public class SettingsMusicButtonController : SettingsButtonController
{
}
