using UnityEngine;

/// <summary>
/// A piece of UI that takes its shared materials and the current theme's colours when it starts.
/// </summary>
public abstract class UIRefreshableItem : MonoBehaviour
{
    public abstract void InitialSetup();

    public abstract void RefreshTheme(UITheme theme);

    private void Start()
    {
        InitialSetup();
        RefreshTheme(UIThemeDB.CurrentTheme);
    }
}
