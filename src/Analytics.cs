using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// Sends the analytics categories' events to the backend and hands them to CA.CA. An event is
/// named by its category, action and label.
/// </summary>
public static class Analytics
{
    private const string REPORTED_EVENT_KEY = "Analytics.Reported.";

    private static bool reportingOnce;

    public static void LogEvent(string category, string action, string label)
    {
        LogEvent(category, action, label, new Dictionary<string, object>());
    }

    public static void LogEvent(string category, string action, Dictionary<string, object> parameters)
    {
        LogEvent(category, action, null, parameters);
    }

    public static void LogEvent(string category, string action, string label, Dictionary<string, object> parameters)
    {
        if (reportingOnce)
        {
            string key = REPORTED_EVENT_KEY + category + "." + action + "." + label;
            if (PlayerPrefs.HasKey(key))
            {
                return;
            }
            PlayerPrefs.SetInt(key, 1);
        }

        List<Parameter> sent = new List<Parameter> { new Parameter("action", action) };
        if (label != null)
        {
            sent.Add(new Parameter("label", label));
        }
        sent.AddRange(parameters.Select(p => new Parameter(p.Key, Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        FirebaseAnalytics.LogEvent(category, sent.ToArray());

        if (CA.CA.Instance != null)
        {
            CA.CA.Instance.AddEvent(category, action, label);
        }
    }

    /// <summary>
    /// Runs the report; each event it logs is sent once per install (a PlayerPrefs key per event),
    /// so an event whose label varies is sent once per label.
    /// </summary>
    internal static void ReportOnce(Action report)
    {
        reportingOnce = true;
        try
        {
            report();
        }
        finally
        {
            reportingOnce = false;
        }
    }
}
