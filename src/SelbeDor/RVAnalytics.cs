/*
 * Reports the outcome of two flows, Delayed and OnAppStarted, as analytics events. Each flow is an
 * action class nested in the RVAnalytics category, and each outcome is a label class nested in
 * that action. Every label has one static LogEvent that passes the category, action and label
 * names from its generic bases to Analytics.LogEvent. A success event carries an integer
 * fetchTime. The fetch and activate failures carry a reason string. Timeout and tutorial-end
 * failures carry no parameters.
 */
using System.Collections.Generic;
using Firebase.Analytics;

namespace SelbeDor
{
public class RVAnalytics : CA.AnalyticsCategory<RVAnalytics>
{
    public class Delayed : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<Delayed>
    {
        /// <summary>
        /// The label passes its own type as the last type argument. That is how LabelName resolves
        /// to Success rather than to a sibling label.
        /// </summary>
        public class Success : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.Delayed>.AnalyticsLabel<RVAnalytics.Delayed.Success>
        {
            public static void LogEvent(int fetchTime)
            {
                // fetchTime is sent as an int exactly as received. This code does not fix its unit
                // or range.
                var param = new Dictionary<string, object> {
                    { "fetchTime", fetchTime },
                };

                Analytics.LogEvent(CategoryName, Delayed.ActionName, Success.LabelName, param);
            }
        }

        public class FailedOnFetch : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.Delayed>.AnalyticsLabel<RVAnalytics.Delayed.FailedOnFetch>
        {
            /// <summary>
            /// The reason string goes into the dictionary unchanged. A null or empty value is not
            /// filtered here.
            /// </summary>
            public static void LogEvent(string lastFetchFailureReason)
            {
                var param = new Dictionary<string, object> {
                    { "lastFetchFailureReason", lastFetchFailureReason },
                };

                Analytics.LogEvent(CategoryName, Delayed.ActionName, FailedOnFetch.LabelName, param);
            }
        }

        public class FailedOnActivate : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.Delayed>.AnalyticsLabel<RVAnalytics.Delayed.FailedOnActivate>
        {
            /// <summary>
            /// Uses the same parameter key as FailedOnFetch, so both labels report their reason
            /// under one parameter name.
            /// </summary>
            public static void LogEvent(string lastFetchFailureReason)
            {
                var param = new Dictionary<string, object> {
                    { "lastFetchFailureReason", lastFetchFailureReason },
                };

                Analytics.LogEvent(CategoryName, Delayed.ActionName, FailedOnActivate.LabelName, param);
            }
        }

        public class FailedOnTimeout : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.Delayed>.AnalyticsLabel<RVAnalytics.Delayed.FailedOnTimeout>
        {
            /// <summary>
            /// This uses the call without a dictionary, so the event holds only the category,
            /// action and label names.
            /// </summary>
            public static void LogEvent()
            {
                Analytics.LogEvent(CategoryName, Delayed.ActionName, FailedOnTimeout.LabelName);
            }
        }

        /// <summary>
        /// Of the two actions, only Delayed has a tutorial-end label.
        /// </summary>
        public class FailedOnTutorialEnd : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.Delayed>.AnalyticsLabel<RVAnalytics.Delayed.FailedOnTutorialEnd>
        {
            public static void LogEvent()
            {
                Analytics.LogEvent(CategoryName, Delayed.ActionName, FailedOnTutorialEnd.LabelName);
            }
        }
    }

    /// <summary>
    /// Has the same Success, fetch, activate and timeout labels as Delayed. Here, ActionName comes
    /// from OnAppStarted, which keeps these events apart from the Delayed ones.
    /// </summary>
    public class OnAppStarted : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<OnAppStarted>
    {
        public class Success : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.OnAppStarted>.AnalyticsLabel<RVAnalytics.OnAppStarted.Success>
        {
            public static void LogEvent(int fetchTime)
            {
                var param = new Dictionary<string, object> {
                    { "fetchTime", fetchTime },
                };

                Analytics.LogEvent(CategoryName, OnAppStarted.ActionName, Success.LabelName, param);
            }
        }

        /// <summary>
        /// The label type names RVAnalytics.OnAppStarted explicitly. Otherwise it would be the
        /// same-named FailedOnFetch under Delayed and could be confused with it.
        /// </summary>
        public class FailedOnFetch : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.OnAppStarted>.AnalyticsLabel<RVAnalytics.OnAppStarted.FailedOnFetch>
        {
            public static void LogEvent(string lastFetchFailureReason)
            {
                var param = new Dictionary<string, object> {
                    { "lastFetchFailureReason", lastFetchFailureReason },
                };

                Analytics.LogEvent(CategoryName, OnAppStarted.ActionName, FailedOnFetch.LabelName, param);
            }
        }

        public class FailedOnActivate : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.OnAppStarted>.AnalyticsLabel<RVAnalytics.OnAppStarted.FailedOnActivate>
        {
            public static void LogEvent(string lastFetchFailureReason)
            {
                var param = new Dictionary<string, object> {
                    { "lastFetchFailureReason", lastFetchFailureReason },
                };

                Analytics.LogEvent(CategoryName, OnAppStarted.ActionName, FailedOnActivate.LabelName, param);
            }
        }

        public class FailedOnTimeout : CA.AnalyticsCategory<RVAnalytics>.AnalyticsAction<RVAnalytics.OnAppStarted>.AnalyticsLabel<RVAnalytics.OnAppStarted.FailedOnTimeout>
        {
            public static void LogEvent()
            {
                // Like its Delayed counterpart, this sends no parameters, only the three names.
                Analytics.LogEvent(CategoryName, OnAppStarted.ActionName, FailedOnTimeout.LabelName);
            }
        }
    }
}
}
