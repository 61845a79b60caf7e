using System.Collections.Generic;
using MicroAnalytics;

namespace CA
{
    /// <summary>
    /// Keeps the analytics events not yet sent to the micro analytics server, and sends them before
    /// the game quits.
    /// </summary>
    public class CA : Singleton<CA>
    {
        private readonly List<string> pendingEvents = new List<string>();

        protected override void Awakened()
        {
            // Kept across scene loads, so the events of every scene wait here for the send before quitting.
            DontDestroyOnLoad(gameObject);
        }

        public void AddEvent(string category, string action, string label)
        {
            pendingEvents.Add(category + "/" + action + "/" + label);
        }

        public void BeforeQuit()
        {
            if (pendingEvents.Count == 0)
            {
                return;
            }
            MicroAnalyticsServer.Send(RV.RV.MicroAnalyticsURL, pendingEvents);
            pendingEvents.Clear();
        }
    }
}
