/// <summary>
/// The materials the UI shares, one each, from MaterialsFactory.
/// </summary>
public enum GlobalMaterialType
{
    Panel,
    TextBackground,
    StoryNotePopupBg,
    Logo,
    SettingsFlagBg,
    BlueSettingsButton,
    OrangeButton,
    OrangeButtonClicked,
    GreyButton
}
