/*
 * Pairs a required main text label with an optional shadow label, and bundles four theme lookups
 * that give active and inactive colors for each of the two labels.
 */
using System;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

[Serializable]
public class TextWithShadowEntry
{
    [SerializeField, Required]
    private TextMeshProUGUI normalText;
    /// <summary>
    /// Not marked Required, so this may be left unassigned and ShadowText can then return null.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI shadowText;
    
    public TextMeshProUGUI NormalText => normalText;
    public TextMeshProUGUI ShadowText => shadowText;
}

public class TextWithShadowColorMethods
{
    /// <summary>
    /// Each delegate reads one color from the UITheme passed in, so the color is looked up whenever
    /// the caller invokes it.
    /// </summary>
    public Func<UITheme, Color> getActiveNormalColor;
    public Func<UITheme, Color> getInactiveNormalColor;
    public Func<UITheme, Color> getActiveShadowColor;
    public Func<UITheme, Color> getInactiveShadowColor;

    /// <summary>
    /// Stores the four delegates exactly as given, with no null checks.
    /// </summary>
    public TextWithShadowColorMethods(Func<UITheme, Color> getActiveNormalColor, Func<UITheme, Color> getInactiveNormalColor,
        Func<UITheme, Color> getActiveShadowColor, Func<UITheme, Color> getInactiveShadowColor)
    {
        this.getActiveNormalColor = getActiveNormalColor;
        this.getInactiveNormalColor = getInactiveNormalColor;
        this.getActiveShadowColor = getActiveShadowColor;
        this.getInactiveShadowColor = getInactiveShadowColor;
    }
}
