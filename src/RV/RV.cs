/*
 * Exposes named remote settings as typed static members over RVAccess.GetValue. Each getter passes
 * a key and a default string and casts the returned RVData, and that cast runs RVData's implicit
 * conversion, which parses the text. Nothing is cached, so every read queries the config again and
 * parses it again. GetValue logs an error and falls back to defaults when it is read before the
 * plugin is initialized, so reads belong after initialization. The two premium methods map enum
 * members to private getters and throw for any member they do not map.
 */
using System;
using System.Collections.Generic;
using FenleZa;
using UnityEngine;

namespace RV {
//  !!!   NEVER CHANGE SETTING NAME  !!!
//  !!!        DANGER ZONE !!!
    public class RV {
        
        /// <summary>
        /// The bool cast goes through RVData.ToBoolean: a remote "False" yields false, while an
        /// unparseable value such as "yes" logs an error and falls back to the default "true".
        /// </summary>
        public static bool SettingsStatsTextBolded {
            get { return (bool) RVAccess.GetValue("SettingsStatsTextBolded","true"); }
        }
    
        public static string DebugTestValue1 {
            get { return (string) RVAccess.GetValue("DebugKey","default"); }
        }
        /// <summary>
        /// If the config yields null or empty for this key, RVData substitutes the default, so the
        /// getter returns "brakKlucza".
        /// </summary>
        public static string DebugTestValue2 {
            get { return (string) RVAccess.GetValue("NieMamTakiegoKlucza","brakKlucza"); }
        }
    
        // local notification
        public static bool EnableNotifications {
            get { return (bool) RVAccess.GetValue("EnableNotifications", "true"); }
        }

        /// <summary>
        /// Builds a new list on every read. Empty entries are skipped, so "60;;120;" gives [60,
        /// 120]. Any entry int.Parse rejects throws, and the loop stops there, so "60;x;120" logs a
        /// warning and returns only [60].
        /// </summary>
        public static List<int> LocalNotificationSeconds {
            get {
                List<int> localNotificationSeconds = new List<int>();

                try {
                    // The string cast returns the stored text without parsing, which is the remote
                    // value or this default when the remote value is empty.
                    string localNotificationSecondsInString = (string) RVAccess.GetValue("LocalNotificationSeconds", "86400;260000;604800;1209600;2592000");

                    // String -> nums
                    var saparateNotificationTimesOnNumbers = localNotificationSecondsInString.Split (';');
                    foreach (var individualNumber in saparateNotificationTimesOnNumbers) {
                        if (!string.IsNullOrEmpty (individualNumber))
                            localNotificationSeconds.Add (int.Parse (individualNumber));
                    }

                } catch (Exception ex) { Debug.LogWarning(ex.Message); }
                return localNotificationSeconds;
            }
        }
        public static string NotificationAssetsURL {
            get { return (string) RVAccess.GetValue("NotificationAssetsURL", "https://assets.example/notification"); }
        }
        
        public static string BaseEcpmURL {
            get { return (string) RVAccess.GetValue("BaseEcpmURL", "https://assets.example/mediation"); }
        }
        
        public static string CountryURL {
            get { return (string) RVAccess.GetValue("CountryURL", "https://geo-api.example/api/v1/geo/country_code"); }
        }
        
        public static float EcpmStaticGlobalModifier {
            get { return (float) RVAccess.GetValue("EcpmStaticGlobalModifier", "1"); }
        }
        
        public static float EcpmRewardedGlobalModifier {
            get { return (float) RVAccess.GetValue("EcpmRewardedGlobalModifier", "1"); }
        }

        /// <summary>
        /// The int casts parse as long and then truncate to int. A value that fails to parse falls
        /// back to this default, and if the default also fails the result is 0.
        /// </summary>
        public static int AdsFreeTimeAfterAppInstalled {
            get { return (int) RVAccess.GetValue("AdsFreeTimeAfterAppInstalled", "120"); }
        }

        public static int AdsFreeTimeAfterAppStarted {
            get { return (int) RVAccess.GetValue("AdsFreeTimeAfterAppStarted", "60"); }
        }

        public static int AdsFreeTimeAfterLastInterstitialShowed {
            get { return (int) RVAccess.GetValue("AdsFreeTimeAfterLastInterstitialShowed", "120"); }
        }
        
        public static bool IsMicroAnalyticsEnabled {
            get { return (bool) RVAccess.GetValue("MA_Enable", "true"); }
        }
        
        public static int MicroAnalyticsSendTimeSpan {
            get { return (int) RVAccess.GetValue("MA_SendTimeSpan", "60"); }
        }
        
        public static int MicroAnalyticsPacksLimit {
            get { return (int) RVAccess.GetValue("MA_PacksLimit", "5"); }
        }
        
        public static string MicroAnalyticsURL {
            get { return (string) RVAccess.GetValue("MA_URL", "https://microanalytics.example/events"); }
        }

        public static bool EnableDebugConsole {
            get { return (bool) RVAccess.GetValue("EnableDebugConsole", "true"); }
        }

        public static int MicroAnalyticsSendEventsThreshold {
            get { return (int) RVAccess.GetValue("MicroAnalyticsSendEventsThreshold", "5"); }
        }

        public static int MicroAnalyticsMaxEventsInPack {
            get { return (int) RVAccess.GetValue("MicroAnalyticsMaxEventsInPack", "15"); }
        }

        public static int MicroAnalyticsMaxEventsInQueueBeforeDrop {
            get { return (int) RVAccess.GetValue("MicroAnalyticsMaxEventsInQueueBeforeDrop", "500"); }
        }

        /// <summary>
        /// Returned as the raw string, with no splitting or validation here, unlike
        /// LocalNotificationSeconds.
        /// </summary>
        public static string ExperimentWeights {
            get { return (string) RVAccess.GetValue("ExperimentWeights", "0-100"); }
        }

        public static string NotificationDays {
            get { return (string) RVAccess.GetValue("NotificationDays", "1;2;3;5;7;14"); }
        }

        public static float DownloadingRemoteDataTimeout {
            get { return (float) RVAccess.GetValue("DownloadingRemoteDataTimeout", "15"); }
        }
        
        /// <summary>
        /// Resolves a product to its configured cost through the private getters below. Any enum
        /// member without a case throws instead of returning a default cost.
        /// </summary>
        public static int PremiumProductCost(PremiumShopProduct product) {
            switch (product) {
                case PremiumShopProduct.PocketBooster: return PremiumProductPocketBooster;
                case PremiumShopProduct.ExtraEngineers: return PremiumProductExtraEngineers;
                case PremiumShopProduct.TimeSkipper: return PremiumProductTimeSkipper;
                default: throw new Exception("RV does't contain information for key: " + product);
            }
        }

        /// <summary>
        /// Works like PremiumProductCost but for in-app products: unmapped members throw.
        /// </summary>
        public static int PremiumCashAmountToAdd(InAppProduct product) {
            switch (product) {
                case InAppProduct.Wallet: return PremiumCashToAddWallet;
                case InAppProduct.Backpack: return PremiumCashToAddBackpack;
                case InAppProduct.TreasureChest: return PremiumCashToAddTreasureChest;
                default: throw new Exception("RV does't contain information for key: " + product);
            }
        }
        
        public static int GemsStackPremiumCashAmountToAdd {
            get { return (int) RVAccess.GetValue("PremiumCashToAdd_GemsStack", "10"); }
        }
        
        public static int TimeSkipperDaysToSkip {
            get { return (int) RVAccess.GetValue("TimeSkipperDaysToSkip", "7"); }
        }
        
        public static int ClockAcceleratorMinutesToSkip {
            get { return (int) RVAccess.GetValue("ClockAcceleratorMinutesToSkip", "30"); }
        }

        /// <summary>
        /// These private getters are reachable only through PremiumProductCost and
        /// PremiumCashAmountToAdd.
        /// </summary>
        private static int PremiumProductPocketBooster {
            get { return (int) RVAccess.GetValue("PremiumProduct_PocketBooster", "20"); }
        }
        private static int PremiumProductExtraEngineers {
            get { return (int) RVAccess.GetValue("PremiumProduct_ExtraEngineers", "100"); }
        }
        private static int PremiumProductTimeSkipper {
            get { return (int) RVAccess.GetValue("PremiumProduct_TimeSkipper", "125"); }
        }
        
        private static int PremiumCashToAddWallet {
            get { return (int) RVAccess.GetValue("PremiumCashToAdd_Wallet", "550"); }
        }
        private static int PremiumCashToAddBackpack {
            get { return (int) RVAccess.GetValue("PremiumCashToAdd_Backpack", "1150"); }
        }
        private static int PremiumCashToAddTreasureChest {
            get { return (int) RVAccess.GetValue("PremiumCashToAdd_TreasureChest", "2400"); }
        }
        
        /// <summary>
        /// Defaults to false, while every other experiment flag below defaults to true.
        /// </summary>
        public static bool EconomyExperimentEnabled {
            get { return (bool) RVAccess.GetValue("EconomyExperimentEnabled", "false"); }
        }
        
        public static bool OnboardingSpeedUpFrequencyExperimentEnabled {
            get { return (bool) RVAccess.GetValue("OnboardingSpeedUpFrequencyExperimentEnabled", "true"); }
        }
        
        public static bool StoryNotesDisplayingExperimentEnabled {
            get { return (bool) RVAccess.GetValue("StoryNotesDisplayingExperimentEnabled", "true"); }
        }
        
        public static bool NotificationExperimentEnabled {
            get { return (bool) RVAccess.GetValue("NotificationExperimentEnabled", "true"); }
        }
        
        public static bool NotificationVisualisationExperimentEnabled {
            get { return (bool) RVAccess.GetValue("NotificationVisualisationExperimentEnabled", "true"); }
        }
    }
}
