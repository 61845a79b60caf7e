using UnityEngine;

/// <summary>
/// What the game runs on.
/// </summary>
public static class PlatformRecognition
{
    public static bool IsEditor => Application.isEditor;

    public static bool IsAndroidMobile => Application.platform == RuntimePlatform.Android;

    public static bool IsIOSMobile => Application.platform == RuntimePlatform.IPhonePlayer;

    /// <summary>
    /// Notched iPhones have a screen over twice as tall as it is wide.
    /// </summary>
    public static bool HasIphoneNotch => IsIOSMobile && (float)Screen.height / Screen.width > 2f;
}
