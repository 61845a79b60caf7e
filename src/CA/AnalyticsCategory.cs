using System;

namespace CA
{
    /// <summary>
    /// An analytics category. Its nested actions, and their nested labels, name an event by their
    /// type arguments: each class passes itself.
    /// </summary>
    public class AnalyticsCategory<TC>
    {
        public static string CategoryName => typeof(TC).Name;

        /// <summary>
        /// Runs the report, but sends each event it logs once per install only.
        /// </summary>
        protected static void TryReportOneTimeEvent(Action report)
        {
            global::Analytics.ReportOnce(report);
        }

        public class AnalyticsAction<TA>
        {
            public static string ActionName => typeof(TA).Name;

            public class AnalyticsLabel<TL>
            {
                public static string LabelName => typeof(TL).Name;
            }
        }
    }
}
