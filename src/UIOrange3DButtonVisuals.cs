/// <summary>
/// The orange 3D button: orange while active, grey while not, with the theme's upgrade-button or
/// grey text colours.
/// </summary>
public class UIOrange3DButtonVisuals : UI3DButtonVisuals
{
    protected override GlobalMaterialType GetActiveButtonMaterialType() => GlobalMaterialType.OrangeButton;

    protected override GlobalMaterialType GetClickedButtonMaterialType() => GlobalMaterialType.OrangeButtonClicked;

    protected override GlobalMaterialType GetDisabledButtonMaterialType() => GlobalMaterialType.GreyButton;

    protected override TextWithShadowColorMethods GetTextWithShadowColorMethods()
    {
        return new TextWithShadowColorMethods(x => x.ScreenPanelUpgradeButtonTextColor,
                                              x => x.GeneralGreyButtonTextColor,
                                              x => x.ScreenPanelUpgradeButtonTextShadowColor,
                                              x => x.GeneralGreyButtonTextShadowColor);
    }
}
