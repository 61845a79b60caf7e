/*
 * Logs label-only Analytics events for two speedup actions, SpeedupFree and SpeedupVideo, each
 * holding the same five labels for a clock or popup being displayed, skipped or collected. Nesting
 * mirrors the event hierarchy of category, action and label, and each LogEvent sends those three
 * names to Analytics.LogEvent with no parameter dictionary. The label classes reuse the same short
 * names under both actions, so callers must qualify them, for example
 * Speedup.SpeedupVideo.Collected.LogEvent(), to pick the action.
 */
namespace SelbeDor
{
   public class Speedup : CA.AnalyticsCategory<Speedup>
   {
      /// <summary>
      /// Groups the labels reported for the free speedup.
      /// </summary>
      public class SpeedupFree : AnalyticsAction<SpeedupFree>
      {
         /// <summary>
         /// Passes itself as the type argument, so the label name it reports is tied to this class
         /// rather than shared with its siblings.
         /// </summary>
         public class DisplayedClock : AnalyticsLabel<DisplayedClock>
         {
            public static void LogEvent()
            {
               // Sends only the category, action and label names; unlike the DeviceHardware
               // events, no extra fields travel with it.
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class DisplayedPopup : AnalyticsLabel<DisplayedPopup>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class Collected : AnalyticsLabel<Collected>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class SkippedClock : AnalyticsLabel<SkippedClock>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class SkippedPopup : AnalyticsLabel<SkippedPopup>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }
      }

      /// <summary>
      /// Mirrors SpeedupFree label for label, so the free and video flows can be compared on the
      /// same five labels.
      /// </summary>
      public class SpeedupVideo : AnalyticsAction<SpeedupVideo>
      {
         public class DisplayedClock : AnalyticsLabel<DisplayedClock>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class DisplayedPopup : AnalyticsLabel<DisplayedPopup>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class Collected : AnalyticsLabel<Collected>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class SkippedClock : AnalyticsLabel<SkippedClock>
         {
            public static void LogEvent()
            {
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }

         public class SkippedPopup : AnalyticsLabel<SkippedPopup>
         {
            public static void LogEvent()
            {
               // Every label here uses this same call shape, so a new label is added by copying
               // one of these classes under a new name.
               Analytics.LogEvent(CategoryName, ActionName, LabelName);
            }
         }
      }
   }
}
