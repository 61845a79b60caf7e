/*
 * Keeps device-level flags and strings in PlayerPrefs under fixed keys. Most properties read or
 * write PlayerPrefs on every access. The first-run flag is the exception: it is worked out once
 * per session and held in a static field. The notification strings default to empty, and the two
 * GDPR flags are stored as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// Values of this device, kept in PlayerPrefs.
/// </summary>
public static class DeviceData
{
    private const string FIRST_GAME_RUN_DONE_KEY = "DeviceData.FirstGameRunDone";
    private const string NOTIFICATION_JSON_KEY = "DeviceData.NotificationJson";
    private const string NOTIF_FOLDER_TO_DOWNLOAD_KEY = "DeviceData.NotifFolderToDownload";
    private const string NOTIF_LAST_DOWNLOADED_FOLDER_KEY = "DeviceData.NotifLastDownloadedFolder";
    private const string GDPR_ACCEPTED_KEY = "DeviceData.GDPRAccepted";
    private const string FIRST_GDPR_ACCEPT_TRY_KEY = "DeviceData.FirstGDPRAcceptTry";

    /// <summary>
    /// Stays null until IsFirstGameRun is first read. It then holds that session's answer, so later
    /// reads return the same value even though the key has been written by then.
    /// </summary>
    private static bool? isFirstGameRun;

    /// <summary>
    /// True in the first session on this device only; the answer is fixed for the session at its
    /// first read.
    /// </summary>
    public static bool IsFirstGameRun
    {
        get
        {
            if (isFirstGameRun == null)
            {
                // The key must be checked before SetInt writes it below. In the other order, the
                // very first read would already find the key and report false.
                isFirstGameRun = !PlayerPrefs.HasKey(FIRST_GAME_RUN_DONE_KEY);
                PlayerPrefs.SetInt(FIRST_GAME_RUN_DONE_KEY, 1);
            }
            return isFirstGameRun.Value;
        }
    }

    public static string NotificationJsonString
    {
        get { return PlayerPrefs.GetString(NOTIFICATION_JSON_KEY, string.Empty); }
        set { PlayerPrefs.SetString(NOTIFICATION_JSON_KEY, value); }
    }

    public static string NotifFolderToDownload
    {
        get { return PlayerPrefs.GetString(NOTIF_FOLDER_TO_DOWNLOAD_KEY, string.Empty); }
        set { PlayerPrefs.SetString(NOTIF_FOLDER_TO_DOWNLOAD_KEY, value); }
    }

    public static string NotifLastDownloadedFolder
    {
        get { return PlayerPrefs.GetString(NOTIF_LAST_DOWNLOADED_FOLDER_KEY, string.Empty); }
        set { PlayerPrefs.SetString(NOTIF_LAST_DOWNLOADED_FOLDER_KEY, value); }
    }

    public static bool IsGDPRAccepted
    {
        // A missing key, or any stored value other than 1, reads as not accepted.
        get { return PlayerPrefs.GetInt(GDPR_ACCEPTED_KEY, 0) == 1; }
        set { PlayerPrefs.SetInt(GDPR_ACCEPTED_KEY, value ? 1 : 0); }
    }

    public static bool IsFirstGDPRAcceptTry
    {
        // Defaults to 1, so a device that never stored this key counts as being on its first try.
        // Any stored value other than 1 reads as false.
        get { return PlayerPrefs.GetInt(FIRST_GDPR_ACCEPT_TRY_KEY, 1) == 1; }
        set { PlayerPrefs.SetInt(FIRST_GDPR_ACCEPT_TRY_KEY, value ? 1 : 0); }
    }
}
