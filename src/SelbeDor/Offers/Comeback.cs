using System.Collections.Generic;

namespace SelbeDor.Offers
{
   /// <summary>
   /// The comeback offer: it is displayed, then collected or skipped. Each action is one event with
   /// no parameters.
   /// </summary>
   public class Comeback : CA.AnalyticsCategory<Comeback>
   {
      public class Displayed : AnalyticsAction<Displayed>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }

      public class Skipped : AnalyticsAction<Skipped>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }

      public class Collected : AnalyticsAction<Collected>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }
   }
}
