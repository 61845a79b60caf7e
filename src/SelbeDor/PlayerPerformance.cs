/*
 * Sends one analytics event when a building is upgraded. The nested classes form a category,
 * action and label chain, and LogEvent passes the names from those generic bases together with a
 * parameter dictionary.
 */
using System.Collections.Generic;
using Firebase.Analytics;

namespace SelbeDor
{
public class PlayerPerformance : CA.AnalyticsCategory<PlayerPerformance>
{
    public class BuildingProgressInfo : CA.AnalyticsCategory<PlayerPerformance>.AnalyticsAction<BuildingProgressInfo>
    {
        public class BuildingUpgraded : CA.AnalyticsCategory<PlayerPerformance>.AnalyticsAction<BuildingProgressInfo>.AnalyticsLabel<BuildingProgressInfo.BuildingUpgraded>
        {
            public static void LogEvent(int id, int upgradesCount, int levelAfterUpgrade)
            {
                // Three integer parameters go in as they are, with no range checks, so zero or
                // negative values are sent unchanged.
                var param = new Dictionary<string, object> {
                    { "id", id },
                    { "upgradesCount", upgradesCount },
                    { "levelAfterUpgrade", levelAfterUpgrade },
                };

                Analytics.LogEvent(CategoryName, BuildingProgressInfo.ActionName, BuildingUpgraded.LabelName, param);
            }
        }
    }
}
}
