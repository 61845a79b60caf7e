/*
 * Singleton that, when awakened, adds the platform's share component to its own GameObject and
 * forwards SharePicture calls to it.
 */
using System;
using UnityEngine;

public class NativeShareAdapter : Singleton<NativeShareAdapter>
{
    public INativeShare NativeShareInstance { get; private set; }

    /// <summary>
    /// Relies on Awakened having already set NativeShareInstance.
    /// </summary>
    public void SharePicture(ShareTarget shareTarget, string shareMessage, Texture2D sharePicture, Action onShareEnd = null)
    {
        NativeShareInstance.ShareMedia(shareTarget, shareMessage, sharePicture, onShareEnd);
    }

    protected override void Awakened()
    {
        Init();
    }

    private void Init()
    {
        NativeShareInstance = GetNativeShareInstance();
    }

    /// <summary>
    /// Android is checked first and iOS second, and any other platform gets the dummy component,
    /// which saves the image to disk.
    /// </summary>
    private INativeShare GetNativeShareInstance()
    {
        if (PlatformRecognition.IsAndroidMobile)
        {
            return gameObject.AddComponent<AndroidNativeShare>();
        }
        if (PlatformRecognition.IsIOSMobile)
        {
            return gameObject.AddComponent<IOSNativeShare>();
        }
        return gameObject.AddComponent<DummyNativeShare>();
    }
}
