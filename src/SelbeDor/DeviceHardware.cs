/*
 * Reports device hardware details to Analytics as one event with named parameters, and reports a
 * message and stack trace as a separate event under the same category. Each nested action passes
 * itself as the type argument of its generic base, and its LogEvent builds a dictionary keyed by
 * field name that it sends with CategoryName and ActionName to Analytics.LogEvent.
 */
using System.Collections.Generic;

namespace SelbeDor
{
   public class DeviceHardware : CA.AnalyticsCategory<DeviceHardware>
   {
      public class Info : AnalyticsAction<Info>
      {
         public static void LogEvent(float resolutionWidth, float resolutionHeight, float sizeInInches, RatioType ratioType, float ratio, string model, string graphicsDeviceName, int graphicsShaderLevel, string operatingSystem, int processorCount, 
         int processorFrequency, string processorType, int systemMemorySize)
         {
            // Keys match the method's parameter names one for one, so renaming a key changes the
            // field name the event carries; ratioType is stored as the enum value itself.
            var parameters = new Dictionary<string, object>()
            {
            { "resolutionWidth", resolutionWidth},
            { "resolutionHeight", resolutionHeight},
            { "sizeInInches", sizeInInches},
            { "ratioType", ratioType},
            { "ratio", ratio},
            { "model", model},
            { "graphicsDeviceName", graphicsDeviceName},
            { "graphicsShaderLevel", graphicsShaderLevel},
            { "operatingSystem", operatingSystem},
            { "processorCount", processorCount},
            { "processorFrequency", processorFrequency},
            { "processorType", processorType},
            { "systemMemorySize", systemMemorySize},

            };
            Analytics.LogEvent(CategoryName, ActionName, parameters);
         }
      }

      public class InfoException : AnalyticsAction<InfoException>
      {
         /// <summary>
         /// Takes the message and stack trace as plain strings, so the caller chooses what text
         /// from a failure is sent.
         /// </summary>
         public static void LogEvent(string message, string stackTrace)
         {
            var parameters = new Dictionary<string, object>()
            {
            { "message", message},
            { "stackTrace", stackTrace},

            };
            Analytics.LogEvent(CategoryName, ActionName, parameters);
         }
      }


      /// <summary>
      /// The explicit numbers fix each member's value, so reordering or inserting members does not
      /// change what existing names map to.
      /// </summary>
      public enum RatioType
      {
    ratio_3_4 = 0,
    ratio_9_16 = 1,
    ratio_S8 = 2,
    ratio_iPhoneX = 3,
    ratio_other = 4,
          
      }
   }
}
