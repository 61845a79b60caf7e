using System;
using UnityEngine;

public static class CommonMethods
{
    private const string USER_ID_KEY = "CommonMethods.UserID";

    public static void Log(string message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// The whole price with .99 after it and no currency symbol, e.g. 4 gives "4.99".
    /// </summary>
    public static string GetPriceAsStringWith99(int price)
    {
        return price + ".99";
    }

    /// <summary>
    /// Joins two parts of a URL with a single slash; an empty part adds nothing.
    /// </summary>
    public static string CombineUrl(string baseUrl, string relative)
    {
        if (string.IsNullOrEmpty(relative))
        {
            return baseUrl;
        }
        return baseUrl.TrimEnd('/') + "/" + relative.TrimStart('/');
    }

    /// <summary>
    /// An id made at the first request on this device and kept in PlayerPrefs.
    /// </summary>
    public static string GetUserID()
    {
        if (!PlayerPrefs.HasKey(USER_ID_KEY))
        {
            PlayerPrefs.SetString(USER_ID_KEY, Guid.NewGuid().ToString("N"));
        }
        return PlayerPrefs.GetString(USER_ID_KEY);
    }
}
