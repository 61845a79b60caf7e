/*
 * Parses the downloader's cached JSON into title, message and weight records, then picks one at
 * random in proportion to its weight. The JSON is reparsed on every call, so results always follow
 * the text the downloader last stored. Download and disable requests pass straight through to the
 * same downloader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;

public class NotificationData: MonoBehaviour
{
    private const string JSON_TITLE = "Title";
    private const string JSON_MESSAGE = "Message";
    private const string JSON_PROB = "Probability";

    [SerializeField] NotificationAssetsDownloader notificationDownloader;

    public struct Data
    {
        public string title;
        public string message;
        public float probability;
    }

    /// <summary>
    /// True only when the text parses into at least one complete record; non-empty text alone is
    /// not enough.
    /// </summary>
    public bool IsDownloaded()
    {
        var list = GetJsonRecords();
        return list != null && list.Count > 0;
    }

    public void DownloadAssets(string folderName)
    {
        notificationDownloader.DownloadAssetsIfNeeded(folderName);
    }
    
    public void DisableAllNotifications()
    {
        notificationDownloader.DisableAllNotifications();
    }

    public Data? GetRandomData()
    {
        var list = GetJsonRecords();
        if (list == null || list.Count == 0)
        {
            return null;
        }

        // The weights need not add up to 1; the random value is drawn against their total.
        var summ = list
            .Sum(v => v.probability);
        
        float rand = UnityEngine.Random.Range(0, summ);

        // Keeps a running total in each next copy's probability and returns the first record whose
        // cumulative weight reaches rand. Example: weights 1, 3, 2 with rand 2.5: 1 < 2.5, so the
        // second becomes 4; 4 >= 2.5, so the second is carried through and returned. The returned
        // probability is that cumulative value, while the list itself is unchanged because Data is
        // a struct.
        Data d = list.Aggregate((first, next) =>
        {
            if (first.probability >= rand)
            {
                return first;
            }

            next.probability += first.probability;
            return next;
        });

        return d;
    }

    List<Data> GetJsonRecords()
    {
        var json = notificationDownloader.JsonString;
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            List<Data> list = new List<Data>();

            var root = JSON.Parse(json);
            // A root that is not an array makes this cast throw, and the catch turns that into a
            // null result.
            JSONArray jsonArray = (SimpleJSON.JSONArray) root;
            for (int i = 0; i < jsonArray.Count; ++i)
            {
                if (jsonArray[i][JSON_MESSAGE] != null && jsonArray[i][JSON_TITLE] != null && jsonArray[i][JSON_PROB] != null)
                {
                    float prob;
                    // Text that does not parse leaves prob at 0, so the record is kept but has no
                    // weight of its own.
                    float.TryParse(jsonArray[i][JSON_PROB].Value, out prob);

                    list.Add(new Data(){ title = jsonArray[i][JSON_TITLE].Value, message = jsonArray[i][JSON_MESSAGE].Value, probability = prob});
                }
            }
            return list;
        }
        catch (Exception exception)
        {
            Debug.LogWarning("JSON Parse Problem " + exception.Message);
            return null;
        }
    }
}
