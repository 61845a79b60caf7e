/*
 * Defines onboarding analytics events as three levels of nested types: Onboarding is the category,
 * Milestones and BuildingMilestones are actions, and each innermost class is a label whose static
 * LogEvent method is what game code calls. No LogEvent logs directly. Each one wraps a call to
 * Analytics.LogEvent in a lambda and passes it to TryReportOneTimeEvent, so whether the event
 * reaches Analytics depends on that helper. Labels that carry game state first put their arguments
 * into a string-keyed dictionary that goes out with the event. The others send only the category,
 * action and label names.
 */
using System.Collections.Generic;
using CA;

namespace SelbeDor
{
    /// <summary>
    /// The class passes itself as its base's type argument, so the generic base is closed over
    /// Onboarding. Any static members of a generic base exist once per closed type, which keeps
    /// this category's data apart from other categories built on the same base.
    /// </summary>
    public class Onboarding : AnalyticsCategory<Onboarding>
    {
        /// <summary>
        /// Inside the nested labels, CategoryName and ActionName are resolved by C# name lookup.
        /// The compiler checks the label's own base first, then enclosing types such as this one
        /// and Onboarding.
        /// </summary>
        public class Milestones : AnalyticsAction<Milestones>
        {
            /// <summary>
            /// Each label class names itself as its base's type argument, so every label has its
            /// own closed base type, separate from its siblings.
            /// </summary>
            public class AppStarted : AnalyticsLabel<AppStarted>
            {
                /// <summary>
                /// This method takes no arguments, so the event carries only the category, action
                /// and label names.
                /// </summary>
                public static void LogEvent()
                {
                    // The lambda is not run here. Analytics.LogEvent executes only if
                    // TryReportOneTimeEvent invokes the delegate; if the helper skips it, nothing
                    // is sent.
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class GameStarted : AnalyticsLabel<GameStarted>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class WelcomePopupBeginButtonClick : AnalyticsLabel<WelcomePopupBeginButtonClick>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class FirstBuildingBought : AnalyticsLabel<FirstBuildingBought>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class UpgradesScreenButtonClick : AnalyticsLabel<UpgradesScreenButtonClick>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class FirstUpgradeBought : AnalyticsLabel<FirstUpgradeBought>
            {
                /// <summary>
                /// A null buildingsInfo is stored as a null dictionary value, not left out, so the
                /// payload always has both keys.
                /// </summary>
                public static void LogEvent(int buildingsCount, string buildingsInfo)
                {
                    // The dictionary is built before TryReportOneTimeEvent is called, so it is
                    // allocated even when the event is not sent. The lambda captures this local,
                    // so the same instance reaches Analytics.LogEvent, with the int boxed to
                    // object.
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "buildingsCount", buildingsCount },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class SecondUpgradeBought : AnalyticsLabel<SecondUpgradeBought>
            {
                /// <summary>
                /// This has the same payload shape as FirstUpgradeBought. The key strings are
                /// written out separately in each of the five upgrade labels, so a rename must be
                /// made in all of them to keep the events comparable.
                /// </summary>
                public static void LogEvent(int buildingsCount, string buildingsInfo)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "buildingsCount", buildingsCount },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class ThirdUpgradeBought : AnalyticsLabel<ThirdUpgradeBought>
            {
                public static void LogEvent(int buildingsCount, string buildingsInfo)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "buildingsCount", buildingsCount },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class FourthUpgradeBought : AnalyticsLabel<FourthUpgradeBought>
            {
                public static void LogEvent(int buildingsCount, string buildingsInfo)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "buildingsCount", buildingsCount },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class FifthUpgradeBought : AnalyticsLabel<FifthUpgradeBought>
            {
                public static void LogEvent(int buildingsCount, string buildingsInfo)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "buildingsCount", buildingsCount },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class ResetScreenButtonClick : AnalyticsLabel<ResetScreenButtonClick>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class FirstReset : AnalyticsLabel<FirstReset>
            {
                /// <summary>
                /// incomeSpeed arrives already as a string, so any number formatting is done by the
                /// caller. The four dictionary keys match the parameter names one for one.
                /// </summary>
                public static void LogEvent(int worldID, int buildingsCount, string incomeSpeed, string buildingsInfo)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "worldID", worldID },
                        { "buildingsCount", buildingsCount },
                        { "incomeSpeed", incomeSpeed },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class FortuneWheelScreenButtonClick : AnalyticsLabel<FortuneWheelScreenButtonClick>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class FortuneWheelFirstSpin : AnalyticsLabel<FortuneWheelFirstSpin>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            /// <summary>
            /// The First, Second and Third SpeedUpButtonDisplayed labels are separate types with
            /// identical bodies. Only the type a caller chooses tells the three displays apart.
            /// </summary>
            public class FirstSpeedUpButtonDisplayed : AnalyticsLabel<FirstSpeedUpButtonDisplayed>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class SecondSpeedUpButtonDisplayed : AnalyticsLabel<SecondSpeedUpButtonDisplayed>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class ThirdSpeedUpButtonDisplayed : AnalyticsLabel<ThirdSpeedUpButtonDisplayed>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class SpeedUpButtonClick : AnalyticsLabel<SpeedUpButtonClick>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }

            public class FirstSpeedUpCollected : AnalyticsLabel<FirstSpeedUpCollected>
            {
                /// <summary>
                /// Only the world id is attached. For example, a call with 2 sends the dictionary
                /// {worldID: 2} under this label.
                /// </summary>
                public static void LogEvent(int worldID)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "worldID", worldID }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class SecondSpeedUpCollected : AnalyticsLabel<SecondSpeedUpCollected>
            {
                public static void LogEvent(int worldID)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "worldID", worldID }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class ThirdSpeedUpCollected : AnalyticsLabel<ThirdSpeedUpCollected>
            {
                public static void LogEvent(int worldID)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "worldID", worldID }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class FirstAdvance : AnalyticsLabel<FirstAdvance>
            {
                /// <summary>
                /// This label carries the largest payload, five entries: the FirstReset fields plus
                /// engineersCount.
                /// </summary>
                public static void LogEvent(int engineersCount, int worldID, int buildingsCount, string incomeSpeed, string buildingsInfo)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        { "engineersCount", engineersCount },
                        { "worldID", worldID },
                        { "buildingsCount", buildingsCount },
                        { "incomeSpeed", incomeSpeed },
                        { "buildingsInfo", buildingsInfo }
                    };

                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName, values));
                }
            }

            public class ShopScreenButtonClick : AnalyticsLabel<ShopScreenButtonClick>
            {
                public static void LogEvent()
                {
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, LabelName));
                }
            }
        }

        /// <summary>
        /// This is a second action under the same Onboarding category, holding a single label.
        /// </summary>
        public class BuildingMilestones : AnalyticsAction<BuildingMilestones>
        {
            public class FirtTimeBuildingBought : AnalyticsLabel<FirtTimeBuildingBought>
            {
                /// <summary>
                /// Unlike the Milestones labels, this one sends the building id as text instead of
                /// LabelName. For example, id 7 is logged with label "7", so different buildings
                /// produce distinct labels under one action.
                /// </summary>
                public static void LogEvent(int id)
                {
                    // id.ToString() runs inside the lambda, so the string is built only if
                    // TryReportOneTimeEvent invokes the delegate.
                    TryReportOneTimeEvent(() => Analytics.LogEvent(CategoryName, ActionName, id.ToString()));
                }
            }
        }
    }
}
