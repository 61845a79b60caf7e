using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    internal class BuildingsEconomyReaderImpl
    {
        private CurrentCycleProgress currentCycleProgress;
        private EconomyDefinitionsImpl economyDefinitions;
        private UpgradesManager upgradesManager;

        public BuildingsEconomyReaderImpl(CurrentCycleProgress currentCycleProgress, EconomyDefinitionsImpl economyDefinitions, UpgradesManager upgradesManager)
        {
            this.currentCycleProgress = currentCycleProgress;
            this.economyDefinitions = economyDefinitions;
            this.upgradesManager = upgradesManager;
        }

        /// <summary>
        /// Income per second = sum over the world's buildings of level x base income x upgrade
        /// multiplier, times (with boosts) the pocket booster's 2^level and the engineers' bonus of
        /// 1 + engineers x ENGINEER_INCOME_BONUS.
        /// </summary>
        public double GetTotalIncomePerSecond(bool withBoosts)
        {
            List<double> baseIncomes = economyDefinitions.GetBaseIncomes(currentCycleProgress.WorldID);
            double total = 0;
            for (int buildingID = 0; buildingID < baseIncomes.Count; buildingID++)
            {
                total += currentCycleProgress.GetBuildingLevel(buildingID) * baseIncomes[buildingID] * upgradesManager.GetUpgradeMultiplier(buildingID);
            }
            return withBoosts ? total * upgradesManager.GetBoostMultiplier() : total;
        }
    }
}
