using System.Collections.Generic;

namespace SelbeDor
{
   /// <summary>
   /// Steps of the player's first sessions outside the onboarding funnel: the EULA and the end of the
   /// tutorial. Each action is one event with no parameters.
   /// </summary>
   public class Milestones : CA.AnalyticsCategory<Milestones>
   {
      public class EulaShowed : AnalyticsAction<EulaShowed>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }

      public class EulaAccepted : AnalyticsAction<EulaAccepted>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }

      public class TutorialEndingStarted : AnalyticsAction<TutorialEndingStarted>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }

      public class TutorialEndingEnded : AnalyticsAction<TutorialEndingEnded>
      {
         public static void LogEvent()
         {
            Analytics.LogEvent(CategoryName, ActionName, new Dictionary<string, object>());
         }
      }
   }
}
