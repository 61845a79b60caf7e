using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// What the screens read from the core.
    /// </summary>
    public interface UIReader
    {
        int GetCurrentWorldID();
        Cash GetCurrentCash();
        Cash GetCurrentPremiumCash();
        Cash GetTotalIncomes(bool withBoosts);
        Cash GetCurrentSessionIncome();
        int GetPocketBoosterLevel();
        /// <summary> What the time away paid when this session started, and how long it was </summary>
        Cash GetOfflineIncome();
        TimeSpan GetOfflineTime();
    }
}
