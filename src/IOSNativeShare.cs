/*
 * iOS share component whose result handler logs success, or the error code and full message, and
 * then ends the share.
 */
using SA.Foundation.Templates;
using System;
using UnityEngine;

public class IOSNativeShare : MonoBehaviour, INativeShare
{
    public void ShareMedia(ShareTarget shareTarget, string shareMessage, Texture2D sharePicture, Action onShareEnd)
    {
    }

    /// <summary>
    /// onShareEnd is invoked after both success and failure, so callers always get the end signal.
    /// </summary>
    private void HandleOnShareResult(SA_Result result, Action onShareEnd)
    {
        if (result.IsSucceeded)
        {
            CommonMethods.Log("Share success!");
        }
        else
        {
            CommonMethods.Log(string.Format("Share failed! Error code: {0} and message: {1}", result.Error.Code, result.Error.FullMessage));
        }
        onShareEnd?.Invoke();
    }

    private void DoDefaultShareDialog(string shareMessage, Texture2D sharePicture, Action<SA_Result> onShareResult)
    {
    }
}
