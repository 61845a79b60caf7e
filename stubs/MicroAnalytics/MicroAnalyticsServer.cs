// Stand-in for the micro analytics server that takes packs of events: it prints each pack it
// receives.
using System;
using System.Collections.Generic;

namespace MicroAnalytics
{
    public static class MicroAnalyticsServer
    {
        public static void Send(string url, IReadOnlyList<string> events)
        {
            Console.WriteLine("MicroAnalytics: " + events.Count + " events to " + url + ": " + string.Join("; ", events));
        }
    }
}
