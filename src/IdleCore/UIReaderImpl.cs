/*
 * Answers the screens' reads from the progress, the buildings economy reader and the upgrades
 * manager. Numbers are wrapped in Cash through its implicit conversion from double. Nothing is
 * cached, so each call reflects the current state.
 */
using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    internal class UIReaderImpl : UIReader
    {
        private CurrentCycleProgress currentCycleProgress;
        private BuildingsEconomyReaderImpl buildingsEconomyReader;
        private UpgradesManager upgradesManager;

        public UIReaderImpl(CurrentCycleProgress currentCycleProgress, BuildingsEconomyReaderImpl buildingsEconomyReader, UpgradesManager upgradesManager)
        {
            this.currentCycleProgress = currentCycleProgress;
            this.buildingsEconomyReader = buildingsEconomyReader;
            this.upgradesManager = upgradesManager;
        }

        public int GetCurrentWorldID() => currentCycleProgress.WorldID;

        public Cash GetCurrentCash() => currentCycleProgress.Cash;

        public Cash GetCurrentPremiumCash() => currentCycleProgress.PremiumCash;

        /// <summary>
        /// Returns an income rate per second, not an amount. withBoosts decides whether the pocket
        /// booster and engineers multiplier is applied.
        /// </summary>
        public Cash GetTotalIncomes(bool withBoosts) => buildingsEconomyReader.GetTotalIncomePerSecond(withBoosts);

        public Cash GetCurrentSessionIncome() => currentCycleProgress.SessionIncome;

        public int GetPocketBoosterLevel() => upgradesManager.GetPocketBoosterLevel();

        /// <summary>
        /// Holds the value set by the session's first income calculation. It stays 0 if that
        /// calculation found no time had passed.
        /// </summary>
        public Cash GetOfflineIncome() => currentCycleProgress.OfflineIncome;

        public TimeSpan GetOfflineTime() => currentCycleProgress.OfflineTime;
    }
}
