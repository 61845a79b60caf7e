/*
 * Checks picture sharing on this machine and on Android. On this machine the adapter writes the
 * picture under HOME's Documents folder, creating it if needed, and logs the message. On Android
 * each target opens its own share sheet. A counter incremented by every completion callback shows
 * that each share call finished.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests
{
    [Fact]
    public void ThisMachineSavesThePictureInADocumentsFolderItMakesAndAndroidOpensTheTargetsShareSheet()
    {
        Play.Start();
        string home = Environment.GetEnvironmentVariable("HOME");
        string documents = Path.Combine(Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "home")).FullName, "Documents");
        // HOME is pointed at a folder that has no Documents folder yet, so the share has to create
        // it. HOME is restored in finally.
        Environment.SetEnvironmentVariable("HOME", Path.GetDirectoryName(documents));
        int ended = 0;
        try
        {
            NativeShareAdapter.Instance.SharePicture(ShareTarget.Other, "Look at my city", new Texture2D(4, 2), () => ended++);
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
        }

        byte[] png = File.ReadAllBytes(Path.Combine(documents, "April_SavedScreen.png"));
        // The saved file must start with the four expected header bytes.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
        Assert.Contains("Dummy share message: Look at my city", Play.Log);

        AndroidNativeShare android = new GameObject("Android").AddComponent<AndroidNativeShare>();
        android.ShareMedia(ShareTarget.Email, "Look", new Texture2D(4, 2), () => ended++);
        android.ShareMedia(ShareTarget.Facebook, "Look", new Texture2D(4, 2), () => ended++);

        Assert.Contains("Share sheet: AN_EmailComposer (subject: April Coloring, text: Look, images: 1)", Play.Log);
        Assert.Contains("Share sheet: AN_FacebookSharing (images: 1)", Play.Log);
        // One completion comes from the desktop share and two from the Android ones.
        Assert.Equal(3, ended);
    }
}
