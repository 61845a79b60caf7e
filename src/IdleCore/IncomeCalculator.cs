using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// Pays the income for the time that passed. The first calculation of a session pays the time
    /// away since the saved time (offline income); later ones pay the time since the previous one,
    /// which counts as session income too. A clock that went back pays nothing.
    /// </summary>
    internal class IncomeCalculator : IncomeCalculatorTimeInvoker
    {
        private CurrentCycleProgress currentCycleProgress;
        private BuildingsEconomyReaderImpl buildingsEconomyReader;
        private bool isFirstCalculation = true;

        public IncomeCalculator(CurrentCycleProgress currentCycleProgress, BuildingsEconomyReaderImpl buildingsEconomyReader)
        {
            this.currentCycleProgress = currentCycleProgress;
            this.buildingsEconomyReader = buildingsEconomyReader;
        }

        public void CalculationChooser(DateTime utcNow)
        {
            TimeSpan passed = utcNow - currentCycleProgress.LastCalculationTime;
            if (passed > TimeSpan.Zero)
            {
                double income = passed.TotalSeconds * buildingsEconomyReader.GetTotalIncomePerSecond(true);
                currentCycleProgress.Cash += income;
                if (isFirstCalculation)
                {
                    currentCycleProgress.OfflineIncome = income;
                    currentCycleProgress.OfflineTime = passed;
                }
                else
                {
                    currentCycleProgress.SessionIncome += income;
                }
            }
            isFirstCalculation = false;
            currentCycleProgress.LastCalculationTime = utcNow;
        }
    }
}
