using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;

/// <summary>
/// Gives the text the font size its modifier sets for the current language, or its own size
/// where none does.
/// </summary>
public class OnLocalizeFontSizeModifier : OnLocalizeModifierBase
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private List<LocalizeFontSizeModifier> modifiers;

    private float defaultFontSize;

    private void Awake()
    {
        defaultFontSize = text.fontSize;
    }

    public override void ApplyLocalizationModifier()
    {
        LocalizeFontSizeModifier modifier = modifiers.Find(m => m.CountryCode == LocalizationManager.CurrentLanguageCode);
        text.fontSize = modifier != null ? modifier.fontSize : defaultFontSize;
    }
}
