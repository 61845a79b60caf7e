using UnityEngine;

/// <summary>
/// Asset with the colours every theme shares.
/// </summary>
public class UIThemeGenerals : ScriptableObject
{
    [SerializeField] private Color settingsButtonsTextShadowColor = Color.magenta;

    public Color SettingsButtonsTextShadowColor { get { return settingsButtonsTextShadowColor; } }
}
