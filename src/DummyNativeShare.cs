/*
 * Fallback share that encodes the picture as PNG, writes it to the Documents folder, logs the
 * message, then calls the callback.
 */
using System.IO;
using UnityEngine;

public class DummyNativeShare : MonoBehaviour, INativeShare
{
    public void ShareMedia(ShareTarget shareTarget, string shareMessage, Texture2D sharePicture, System.Action onShareEnd = null)
    {
        CommonMethods.Log("Dummy share!");
        byte[] bytes = sharePicture.EncodeToPNG();
        // The Create option makes the folder if it does not exist.
        var folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments, System.Environment.SpecialFolderOption.Create);
        // The file name is fixed, so each share overwrites the last saved image.
        File.WriteAllBytes(folderPath + "/April_SavedScreen.png", bytes);
        CommonMethods.Log("Dummy share message: " + shareMessage);
        onShareEnd?.Invoke();
    }
}
