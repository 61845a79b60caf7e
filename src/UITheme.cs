/*
 * Holds ten serialized text and shadow colours for one UI theme and gives each through a read-only
 * property, so scripts can read a colour but only the asset's serialized data sets it.
 * UIThemeDB.CurrentTheme reaches the instance by loading the Resources asset named UITheme.
 */
using UnityEngine;

/// <summary>
/// Asset with the text colours of one UI theme.
/// </summary>
public class UITheme : ScriptableObject
{
    /// <summary>
    /// Each colour starts as magenta, so a colour the asset was never given stands out on screen
    /// rather than passing for a chosen one.
    /// </summary>
    [SerializeField] private Color screenPanelUpgradeButtonCostTextColor = Color.magenta;
    [SerializeField] private Color screenPanelUpgradeButtonTextColor = Color.magenta;
    [SerializeField] private Color screenPanelUpgradeButtonTextShadowColor = Color.magenta;
    [SerializeField] private Color generalGreyButtonTextColor = Color.magenta;
    [SerializeField] private Color generalGreyButtonTextShadowColor = Color.magenta;
    [SerializeField] private Color screenHeaderTitleTextColor = Color.magenta;
    [SerializeField] private Color screenHeaderTitleShadowColor = Color.magenta;
    [SerializeField] private Color popupsTitleTextColor = Color.magenta;
    [SerializeField] private Color popupsTitleTextShadowColor = Color.magenta;
    [SerializeField] private Color comebackPopupDescriptionTextsColor = Color.magenta;

    /// <summary>
    /// The properties have getters only, so nothing at run time changes a theme colour through
    /// them, and every reader sees the asset's values.
    /// </summary>
    public Color ScreenPanelUpgradeButtonCostTextColor { get { return screenPanelUpgradeButtonCostTextColor; } }
    public Color ScreenPanelUpgradeButtonTextColor { get { return screenPanelUpgradeButtonTextColor; } }
    public Color ScreenPanelUpgradeButtonTextShadowColor { get { return screenPanelUpgradeButtonTextShadowColor; } }
    public Color GeneralGreyButtonTextColor { get { return generalGreyButtonTextColor; } }
    public Color GeneralGreyButtonTextShadowColor { get { return generalGreyButtonTextShadowColor; } }
    public Color ScreenHeaderTitleTextColor { get { return screenHeaderTitleTextColor; } }
    public Color ScreenHeaderTitleShadowColor { get { return screenHeaderTitleShadowColor; } }
    public Color PopupsTitleTextColor { get { return popupsTitleTextColor; } }
    public Color PopupsTitleTextShadowColor { get { return popupsTitleTextShadowColor; } }
    public Color ComebackPopupDescriptionTextsColor { get { return comebackPopupDescriptionTextsColor; } }
}
