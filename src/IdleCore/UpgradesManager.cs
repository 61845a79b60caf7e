using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// The multipliers that upgrades, the pocket booster and the engineers put on incomes.
    /// </summary>
    internal class UpgradesManager
    {
        private CurrentCycleProgress upgradesProgress;
        private CurrentCycleProgress boosterProgress;
        private EconomyDefinitionsImpl economyDefinitions;
        private CurrentCycleProgress engineersProgress;

        public UpgradesManager(CurrentCycleProgress upgradesProgress, CurrentCycleProgress boosterProgress,
            EconomyDefinitionsImpl economyDefinitions, CurrentCycleProgress engineersProgress)
        {
            this.upgradesProgress = upgradesProgress;
            this.boosterProgress = boosterProgress;
            this.economyDefinitions = economyDefinitions;
            this.engineersProgress = engineersProgress;
        }

        public int GetPocketBoosterLevel() => boosterProgress.PocketBoosterLevel;

        /// <summary> The world's upgrade multiplier once for each upgrade bought for the building </summary>
        public double GetUpgradeMultiplier(int buildingID)
        {
            return Math.Pow(economyDefinitions.GetUpgradeMultiplier(upgradesProgress.WorldID), upgradesProgress.GetUpgradesBought(buildingID));
        }

        /// <summary> 2^(pocket booster level) times the engineers' bonus </summary>
        public double GetBoostMultiplier()
        {
            return Math.Pow(2, boosterProgress.PocketBoosterLevel) * (1 + engineersProgress.Engineers * CoreConstants.ENGINEER_INCOME_BONUS);
        }
    }
}
