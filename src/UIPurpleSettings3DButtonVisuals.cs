/*
 * Supplies fixed visuals for a 3D settings button. The active, clicked and disabled states all use
 * the same BlueSettingsButton material. Text colours come from four delegates.
 */
using static DBs;
using UnityEngine;

public class UIPurpleSettings3DButtonVisuals : UI3DButtonVisuals
{
    protected override GlobalMaterialType GetActiveButtonMaterialType() => GlobalMaterialType.BlueSettingsButton;

    protected override GlobalMaterialType GetClickedButtonMaterialType() => GlobalMaterialType.BlueSettingsButton;

    protected override GlobalMaterialType GetDisabledButtonMaterialType() => GlobalMaterialType.BlueSettingsButton;

    /// <summary>
    /// The first two delegates return white and the last two return the theme's settings text
    /// shadow colour. Every delegate ignores its argument, so the colours never depend on input.
    /// </summary>
    protected override TextWithShadowColorMethods GetTextWithShadowColorMethods()
    {
        return new TextWithShadowColorMethods(x => Color.white,
                                              x => Color.white,
                                              x => UIThemeDB.Generals.SettingsButtonsTextShadowColor,
                                              x => UIThemeDB.Generals.SettingsButtonsTextShadowColor);
    }
}
