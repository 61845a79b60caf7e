/// <summary>
/// The settings popup's sounds button, set up only as the base button.
/// </summary>
public class SettingsSoundsButtonController : SettingsButtonController
{
}
