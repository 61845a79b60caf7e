/*
 * Holds one play cycle's economy state: world, cash, premium cash, per-building levels and upgrade
 * counts, pocket booster level, engineers, and the time of the last income calculation. It
 * persists this through the PlayerDataSerializable base under the key "CurrentCycleProgress". Each
 * setter writes its own field through OnDataChanged. GetDataToCloud writes every field at once,
 * and ReadCloudData reads them back, using the fields' current values as fallbacks for missing
 * keys. IncomeCalculator fills the session and offline values, which the UI reader exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// The player's progress in the current world, saved with the player's data on every change, so
    /// a restart continues it. A new game owns the first building of world 0 at level 1. The session
    /// values are not saved.
    /// </summary>
    internal class CurrentCycleProgress : PlayerDataSerializable
    {
        const string KEY = "CurrentCycleProgress";
        const string WORLD_ID_KEY = "WORLD_ID_KEY";
        const string CASH_KEY = "CASH_KEY";
        const string PREMIUM_CASH_KEY = "PREMIUM_CASH_KEY";
        const string BUILDING_LEVELS_KEY = "BUILDING_LEVELS_KEY";
        const string UPGRADES_BOUGHT_KEY = "UPGRADES_BOUGHT_KEY";
        const string POCKET_BOOSTER_LEVEL_KEY = "POCKET_BOOSTER_LEVEL_KEY";
        const string ENGINEERS_KEY = "ENGINEERS_KEY";
        const string LAST_CALCULATION_TIME_KEY = "LAST_CALCULATION_TIME_KEY";

        int worldID;
        double cash;
        double premiumCash;
        List<int> buildingLevels;
        List<int> upgradesBought;
        int pocketBoosterLevel;
        int engineers;
        DateTime lastCalculationTime;

        public CurrentCycleProgress() : base(StoredData.PlayerData, KEY)
        {
            StoredData.Keep(KEY, this);
        }

        public int WorldID => worldID;

        public double Cash {
            get => cash;
            set {
                cash = value;
                OnDataChanged(CASH_KEY, cash);
            }
        }

        public double PremiumCash {
            get => premiumCash;
            set {
                premiumCash = value;
                OnDataChanged(PREMIUM_CASH_KEY, premiumCash);
            }
        }

        public int PocketBoosterLevel {
            get => pocketBoosterLevel;
            set {
                pocketBoosterLevel = value;
                OnDataChanged(POCKET_BOOSTER_LEVEL_KEY, pocketBoosterLevel);
            }
        }

        public int Engineers {
            get => engineers;
            set {
                engineers = value;
                OnDataChanged(ENGINEERS_KEY, engineers);
            }
        }

        public DateTime LastCalculationTime {
            get => lastCalculationTime;
            set {
                lastCalculationTime = value;
                // Stored as ticks (a long), and ReadCloudData rebuilds the value as UTC. Times
                // assigned here should therefore be UTC, as IncomeCalculator's utcNow is.
                // Otherwise the time away would shift by the local time-zone offset.
                OnDataChanged(LAST_CALCULATION_TIME_KEY, lastCalculationTime.Ticks);
            }
        }

        /// <summary>
        /// The three session values are never passed to OnDataChanged or GetDataToCloud, so they
        /// start at their defaults on each run.
        /// </summary>
        public double SessionIncome { get; set; }

        public double OfflineIncome { get; set; }

        public TimeSpan OfflineTime { get; set; }

        /// <summary>
        /// IDs past the end of the stored list count as level 0, so a building never bought needs
        /// no entry. For example, the list {1} gives level 1 for building 0 and level 0 for
        /// building 3.
        /// </summary>
        public int GetBuildingLevel(int buildingID) => buildingID < buildingLevels.Count ? buildingLevels[buildingID] : 0;

        public int GetUpgradesBought(int buildingID) => buildingID < upgradesBought.Count ? upgradesBought[buildingID] : 0;

        /// <summary>
        /// Moves to the world with its first building at level 1 and no upgrades; cash, premium cash,
        /// booster and engineers stay.
        /// </summary>
        public void StartWorld(int newWorldID)
        {
            worldID = newWorldID;
            // Every world begins with one building at level 1. The empty upgrades list makes
            // GetUpgradesBought return 0 for every building.
            buildingLevels = new List<int> { 1 };
            upgradesBought = new List<int>();
            OnDataChanged(WORLD_ID_KEY, worldID);
        }

        protected override void InitWithDefaults()
        {
            worldID = 0;
            cash = 0;
            premiumCash = 0;
            buildingLevels = new List<int> { 1 };
            upgradesBought = new List<int>();
            pocketBoosterLevel = 0;
            engineers = 0;
            // A new game counts from now, so its first income calculation pays for almost no time
            // away.
            lastCalculationTime = DateTime.UtcNow;
        }

        protected override void GetDataToCloud()
        {
            AddToContainer(WORLD_ID_KEY, worldID);
            AddToContainer(CASH_KEY, cash);
            AddToContainer(PREMIUM_CASH_KEY, premiumCash);
            // Lists are stored as ";"-joined text, and ReadList reverses this. For example, {3, 1,
            // 0} becomes "3;1;0".
            AddToContainer(BUILDING_LEVELS_KEY, string.Join(";", buildingLevels));
            AddToContainer(UPGRADES_BOUGHT_KEY, string.Join(";", upgradesBought));
            AddToContainer(POCKET_BOOSTER_LEVEL_KEY, pocketBoosterLevel);
            AddToContainer(ENGINEERS_KEY, engineers);
            AddToContainer(LAST_CALCULATION_TIME_KEY, lastCalculationTime.Ticks);
        }

        protected override void ReadCloudData()
        {
            worldID = Get<int>(WORLD_ID_KEY, worldID);
            cash = Get<double>(CASH_KEY, cash);
            premiumCash = Get<double>(PREMIUM_CASH_KEY, premiumCash);
            buildingLevels = ReadList(BUILDING_LEVELS_KEY, buildingLevels);
            upgradesBought = ReadList(UPGRADES_BOUGHT_KEY, upgradesBought);
            pocketBoosterLevel = Get<int>(POCKET_BOOSTER_LEVEL_KEY, pocketBoosterLevel);
            engineers = Get<int>(ENGINEERS_KEY, engineers);
            lastCalculationTime = new DateTime(Get<long>(LAST_CALCULATION_TIME_KEY, lastCalculationTime.Ticks), DateTimeKind.Utc);
        }

        private List<int> ReadList(string key, List<int> fallback)
        {
            // The fallback is joined the same way, so a missing key gives back the same numbers.
            // RemoveEmptyEntries turns "" into an empty list, and int.Parse throws on any part
            // that is not an integer. For example, "2;5" gives {2, 5}.
            return Get<string>(key, string.Join(";", fallback)).Split(';', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }
}
