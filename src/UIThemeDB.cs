using UnityEngine;

/// <summary>
/// The UI theme in use and the colours all themes share, loaded from Resources.
/// </summary>
public static class UIThemeDB
{
    public static UITheme CurrentTheme => Resources.Load<UITheme>("UITheme");

    public static UIThemeGenerals Generals => Resources.Load<UIThemeGenerals>("UIThemeGenerals");
}
